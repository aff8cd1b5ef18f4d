/*
 * When a cannon ball enters this trigger, spawns the splash prefab at the ball's position, shifted
 * vertically by offset, and plays the splash sound. Colliders without a CannonBall are ignored.
 */
using UnityEngine;

public class Splash : MonoBehaviour
{

	public GameObject splash;

	public float offset = -0.4f;
    public AudioSource cannonBallSplash;

	public void OnTriggerEnter(Collider other)
	{
		CannonBall cannonBall = other.gameObject.GetComponent(typeof(CannonBall)) as CannonBall;
		if(cannonBall)
		{
			GameObject newSplash = Instantiate(splash, other.transform.position, Quaternion.identity);
            Vector3 splashPos = newSplash.transform.position;
            // With the default offset of -0.4, the splash sits 0.4 units below the ball.
            splashPos.y = newSplash.transform.position.y + offset; 
            newSplash.transform.position = splashPos;

            cannonBallSplash.Play();
		}
		

	}
}
