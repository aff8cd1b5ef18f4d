/*
 * Destroys every object that collides with it, without reporting any score.
 */
using UnityEngine;

public class KillFloor : MonoBehaviour {


	public void OnCollisionEnter(Collision collision) {
		Destroy (collision.gameObject);
	}

}
