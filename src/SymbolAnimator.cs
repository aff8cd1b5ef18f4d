/*
 * Celebrates a symbol. Play starts two coroutines: one plays the default animation clip a set
 * number of times. The other turns on particles and sound, moves the symbol to layer 15, then
 * swings it to z = -4 with identity rotation and back, 0.75 seconds each way, before restoring it.
 * Stop halts both and resets the pose and position.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class SymbolAnimator : MonoBehaviour {
	public Animation symbolAnimation;
	public bool running = false;
	
	public bool looped = false;
	
	public float outTime = 0.5f;
	
	public int playAnimationCount = 1;
	
	public GameObject particles;
	public GameObject childObject;
	public AudioSource audioSource;
	
	Vector3 startPosition;

    public virtual void Play (bool looping)
	{
		// Started by name so Stop can end them with the same strings. Looped is read only after
		// the motion, so setting it afterwards still applies.
		StartCoroutine("PlayAnimation");
		StartCoroutine("PlayInternal");
		looped = looping;
	}
	
	public virtual void Stop()
	{
		StopCoroutine("PlayAnimation");
		StopCoroutine("PlayInternal");
		SetObjectToLayer(0);
		if(particles != null)
			particles.SetActive(false);
		running = false;
		
		symbolAnimation["Celebration"].time = 0;
		symbolAnimation.Sample();
		symbolAnimation.Stop();
		transform.position = startPosition;
	}
	
	public virtual void SetObjectToLayer(int layer)
	{
		gameObject.layer = layer;
	
		if(childObject != null)
		{
			childObject.layer = layer;
		}
	}
	
	public virtual IEnumerator PlayInternal()
	{
		if(particles != null)
		{
			particles.SetActive(true);
		}
		running = true;
		audioSource.Play();
		
		SetObjectToLayer(15);
		
		// Stop returns the object here, so this holds the position from the last PlayInternal run
		// (zero before any run).
		startPosition = transform.position;
		
		float currentTime = 0;
		
		Vector3 endPosition = new Vector3(startPosition.x, startPosition.y, -4);
		
		
		
		Quaternion startRotation = transform.rotation;
		Quaternion endRotation = Quaternion.identity;
		
		while(currentTime < 1.0f)
		{
			currentTime += (Time.deltaTime/(0.75f));
			
			transform.position = Vector3.Lerp(startPosition, endPosition, Mathf.SmoothStep(0, 1.0f, currentTime));
			transform.rotation = Quaternion.Lerp(startRotation, endRotation, Mathf.SmoothStep(0, 1.0f, currentTime));
			
			yield return null;
			
		}

		yield return new WaitForSeconds(0.25f);
		
		currentTime = 0;	
		while(currentTime < 1.0f)
		{
			currentTime += (Time.deltaTime/(0.75f));
			
			transform.position = Vector3.Lerp(endPosition, startPosition, Mathf.SmoothStep(0, 1.0f, currentTime));
			transform.rotation = Quaternion.Lerp(endRotation, startRotation, Mathf.SmoothStep(0, 1.0f, currentTime));
			
			yield return null;
			
		}
		
		// A looped play only keeps the highlight: the motion does not repeat, and layer, particles
		// and running stay set until Stop.
		if(!looped)
		{
			SetObjectToLayer(0);
			if(particles != null)
				particles.SetActive(false);
			running = false;
		}
	}
	
	public virtual IEnumerator PlayAnimation()
	{
		if(symbolAnimation == null) yield break;
		int counter = 0;
		while(counter < playAnimationCount)
		{
			// Each pass waits for the current clip to finish; a count of 2 plays the clip twice
			// back to back.
			if(!symbolAnimation.isPlaying && symbolAnimation.Play())
				counter++;
			
			yield return null;
		}
		yield break;
	}
}
