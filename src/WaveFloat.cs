using UnityEngine;

public class WaveFloat : MonoBehaviour {

	public Waves waves;

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {

		// WaveHeightAt returns a Vector3, which replaces the whole position every frame.
		transform.position = waves.WaveHeightAt(new Vector3 (transform.position.x, 0, transform.position.z));
	
	}
}
