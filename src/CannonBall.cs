/*
 * Carries the drop index assigned by the controller. It plays the rolling sound while touching
 * objects tagged "Trough" and stops it when contact ends.
 */
using UnityEngine;

public class CannonBall : MonoBehaviour {

	/// <summary>
	/// The default -1 is replaced by the controller with 0 to 4 when the ball is spawned.
	/// </summary>
	public int ballNumber = -1;

    public AudioSource ballRolling;
    public AudioSource waterSplash;

	public void OnCollisionEnter(Collision theCollision){

        if(theCollision.gameObject.tag == "Trough")
            ballRolling.Play();

    }

    public void OnCollisionExit(Collision theCollision)
    {
        if(theCollision.gameObject.tag == "Trough")
            ballRolling.Stop();
    }


}
