using UnityEngine;

/// <summary>
/// Plays reaction animations in a fixed rotating order, each trigger followed by its sound after
/// that entry's delay.
/// </summary>
public class CharacterAnimation : MonoBehaviour
{
	public AudioSource audioSource;
	public Animator animator;
	
	public int positiveIndex;
	public AudioAndTrigger[] positiveAnimations;
	
	public int negativeIndex;
	public AudioAndTrigger[] negativeAnimations;


	public virtual void TriggerPositiveAnimation()
	{
		StartCoroutine(__TriggerPositiveAnimation(positiveIndex));
		positiveIndex ++;

		// Wraps back to the first entry so the index stays within the array; an empty array fails
		// at the coroutine's first index.
		if (positiveIndex >= positiveAnimations.Length)
		positiveIndex = 0;
	}

	public virtual System.Collections.IEnumerator __TriggerPositiveAnimation(int randomRoll)
	{	
		animator.SetTrigger(positiveAnimations[randomRoll].trigger);
		yield return new WaitForSeconds(positiveAnimations[randomRoll].delay);
		audioSource.PlayOneShot(positiveAnimations[randomRoll].audio);
		
	}


	public virtual void TriggerNegativeAnimation()
	{
		StartCoroutine(__TriggerNegativeAnimation(negativeIndex));
		negativeIndex ++;
		
		if (negativeIndex >= negativeAnimations.Length)
		negativeIndex = 0;
	}

	/// <summary>
	/// Takes the index when started, so later changes to negativeIndex do not affect a reaction
	/// already waiting on its delay.
	/// </summary>
	public virtual System.Collections.IEnumerator __TriggerNegativeAnimation(int randomRoll)
	{
		animator.SetTrigger(negativeAnimations[randomRoll].trigger);
		yield return new WaitForSeconds(negativeAnimations[randomRoll].delay);
		audioSource.PlayOneShot(negativeAnimations[randomRoll].audio);
	}
}
