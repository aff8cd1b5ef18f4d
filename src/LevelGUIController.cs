/*
 * Drives a fuse-shaped progress bar. Level completion from 0 to 1 maps onto the first
 * completionOffset share of the fuse path, and that position sets a material blend value and
 * places the sparks along three curves. SetupUI jumps straight to a value. UpdateUI eases from the
 * stored value to a new one over one second, using the moving spark size and colour.
 * CompletionAnimation burns the rest of the path over two seconds, stops the sparks, then plays
 * the cannon and coin sounds and shows the explosion.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelGUIController : MonoBehaviour
{
	public float percentsPerSecond = 4f;
	
	[Header("Connections")]
	public ParticleSystem sparks;
	public GameObject explosionParticles;
	public MeshRenderer fuse;
	public Text description;
	public AudioSource speaker;
	public AudioSource coinShowerSpeaker;
	
	[Header("Audio")]
	public AudioClip fuseSound;
	public AudioClip cannonSound;
	
	[Range(0, 1), Header("Progress Bar")]
	public float value;
	/// <summary>
	/// Position on the fuse path (0 to completionOffset) matching the completion in value.
	/// </summary>
	float currentPathPercent;
	/// <summary>
	/// Level progress fills only this share of the fuse; CompletionAnimation burns the remainder.
	/// </summary>
	float completionOffset = 0.733f;
	/// <summary>
	/// Makes CompletionAnimation run only once per component.
	/// </summary>
	bool playingFinal;
	
	[Header("Fuse Animation")]
	public AnimationCurve xFusePosition;
	public AnimationCurve yFusePosition;
	public AnimationCurve zFusePosition;
	
	[Header("Spark Settings")]
	public float sparkDefaultSize = 0.3f;
	public Color sparkDefaultColor = Color.white;
	
	public float sparkMovingSize = 0.5f;
	public Color sparkMovingColor = Color.white;
	
	public void SetupUI(float completion, string text)
	{
		SetBarTo(completion);
		description.text = text;
		sparks.startSize = sparkDefaultSize;
		sparks.startColor = sparkDefaultColor;
	}
	
	//Called when the level completion passes another threshold
	public IEnumerator UpdateUI(float completion)
	{
		// With no change the coroutine ends before the sound plays or the sparks change.
		if(completion == value)
			yield break;
		
		speaker.PlayOneShot(fuseSound);
		// Copied first because SetBarTo overwrites value on every frame of the loop.
		float startValue = value;
		float endValue = completion;
		float currentTime = 0;
		
		sparks.startSize = sparkMovingSize;
		sparks.startColor = sparkMovingColor;
		while(currentTime < 1)
		{
			// Dividing by 1 gives a one-second animation. Mathf.Lerp clamps t, so an overshoot on
			// the last frame still lands exactly on endValue.
			currentTime += Time.deltaTime / 1;
			SetBarTo(Mathf.Lerp(startValue, endValue, currentTime));
			yield return null;
		}
		sparks.startSize = sparkDefaultSize;
		sparks.startColor = sparkDefaultColor;
	}
	
	public void SetBarTo(float completion)
	{
		// A completion of 0.5 becomes a path position of 0.3665.
		currentPathPercent = Mathf.Lerp(0, completionOffset, completion);
		SetFuseTo(currentPathPercent);
		value = completion;
	}
	
	public void SetFuseTo(float completion)
	{
		fuse.materials[0].SetFloat("_TextureMix", completion);
		sparks.transform.position = new Vector3(xFusePosition.Evaluate(completion),yFusePosition.Evaluate(completion), zFusePosition.Evaluate(completion));
	}
	
	public IEnumerator CompletionAnimation()
	{
		if(playingFinal == false)
		{
			playingFinal = true;
			sparks.startSize = sparkMovingSize;
			sparks.startColor = sparkMovingColor;
			float currentTime = 0;
			while(currentTime < 1)
			{
				// Dividing by 2 makes the final burn take two seconds.
				currentTime += Time.deltaTime / 2;
				SetFuseTo(Mathf.Lerp(completionOffset, 1, currentTime));
				
				// Spark emission is cut for about the last tenth of a second and is not restored
				// here.
				if(currentTime > 0.95f && sparks.emissionRate > 0)
					sparks.emissionRate = 0;
				yield return null;
			}
			yield return new WaitForSeconds(0.5f);
			speaker.PlayOneShot(cannonSound);
			coinShowerSpeaker.Play();
			explosionParticles.SetActive(true);
		}
	}
}
