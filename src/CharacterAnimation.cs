/*
 * Plays positive or negative reactions in rotation. Each call sets an animator trigger at once and
 * plays its clip after that entry's delay.
 */
using UnityEngine;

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
		// The current index goes to the coroutine before the increment. With three entries, calls
		// play 0, 1, 2, then 0 again.
		StartCoroutine(PlayPositiveAnimation(positiveIndex));
		positiveIndex ++;

		if (positiveIndex >= positiveAnimations.Length)
		positiveIndex = 0;
	}

	public virtual System.Collections.IEnumerator PlayPositiveAnimation(int index)
	{	
		animator.SetTrigger(positiveAnimations[index].trigger);
		yield return new WaitForSeconds(positiveAnimations[index].delay);
		audioSource.PlayOneShot(positiveAnimations[index].audio);
		
	}


	public virtual void TriggerNegativeAnimation()
	{
		StartCoroutine(PlayNegativeAnimation(negativeIndex));
		negativeIndex ++;
		
		if (negativeIndex >= negativeAnimations.Length)
		negativeIndex = 0;
	}

	public virtual System.Collections.IEnumerator PlayNegativeAnimation(int index)
	{
		animator.SetTrigger(negativeAnimations[index].trigger);
		yield return new WaitForSeconds(negativeAnimations[index].delay);
		audioSource.PlayOneShot(negativeAnimations[index].audio);
	}
}
