/*
 * Destroys anything that lands on it. A cannon ball is first reported as scoring 0, so a miss
 * still resolves its slot.
 */
using UnityEngine;

public class CannonBall_KillFloor : MonoBehaviour {
	
	public CannonBallController controller;

	public void OnCollisionEnter(Collision collision) {

		CannonBall ball = collision.gameObject.GetComponent(typeof(CannonBall)) as CannonBall;	

		if(ball)
			controller.BoatHit(0, ball.ballNumber);

		Destroy (collision.gameObject);
	}

}
