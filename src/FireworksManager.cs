/*
 * Plays a fireworks celebration when enough matches happen. Fire starts the StartCelebration
 * coroutine, which plays the speaker and, over about two seconds of random delays, either spawns
 * another particle-system child or reuses a spawned one in rotation. A reused system is moved to a
 * random spot and emits a burst. At the end of the loop, or when StopCelebration runs, emission is
 * switched off on every spawned system. The pool is kept between celebrations, so later runs only
 * reuse it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FireworksManager : MonoBehaviour
{
	
	public ParticleSystem particle;
	public int numberOfParticles = 6;
	public float delayMin = 0.25f;
	public float delayMax = 0.75f;
	public AudioSource speaker;
	
	[Header("Firing Requirements")]
	public int miniumMatches = 3;
	
	/// <summary>
	/// Pool of spawned systems that grows up to numberOfParticles. Together with index it persists
	/// across celebrations.
	/// </summary>
	List < ParticleSystem > spawnedParticles = new List <ParticleSystem> ();
	int index;
	
	public void Fire (int matches)
	{
		if(matches >= miniumMatches)
			StartCoroutine("StartCelebration");
	}
	
	public void StopCelebration()
	{
		StopCoroutine("StartCelebration");
		
		for (int i = spawnedParticles.Count -1 ; i >= 0; i--) {
			ParticleSystem disabledParticle = spawnedParticles[i];
			disabledParticle.enableEmission = false;
		}
	}
	
	public IEnumerator StartCelebration()
	{
		float currentTime = 0;
		speaker.Play();
		// currentTime adds up the random delays, so the count of ticks varies; with every delay at
		// 0.5 there are four ticks (0.5, 1.0, 1.5, 2.0).
		while(currentTime < 2){
			// Until the pool is full, a tick only spawns a system and emits no burst.
			if(spawnedParticles.Count < numberOfParticles)
			{
				ParticleSystem newParticle = Instantiate(particle, new Vector3(Random.Range(-1.25f, 1.25f), Random.Range(-0.5f, 0.5f), -4), Quaternion.identity);
				newParticle.transform.parent = transform;
				spawnedParticles.Add(newParticle);
			}
			else
			{
				// Round-robin over the pool; index is never reset, so the next celebration
				// continues the rotation where the last one stopped.
				ParticleSystem particleObject = spawnedParticles[index++ % spawnedParticles.Count];
				particleObject.transform.position = new Vector3(Random.Range(-1.5f, 1.5f), Random.Range(-0.5f, 0.5f), -4);
				// Emission may have been switched off by the end of an earlier run or by
				// StopCelebration.
				if(particleObject.enableEmission == false)
					particleObject.enableEmission = true;
				
				particleObject.Emit(175);
			}
			float delay = Random.Range(delayMin, delayMax);
			currentTime += delay;
			yield return new WaitForSeconds(delay);
		}
		
		for (int i = spawnedParticles.Count -1 ; i >= 0; i--) {
			ParticleSystem disabledParticle = spawnedParticles[i];
			disabledParticle.enableEmission = false;
		}
	}
}
