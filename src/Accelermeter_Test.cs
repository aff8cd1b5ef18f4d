/*
 * Turns on the gyroscope, then copies its attitude to this rotation every frame.
 */
using UnityEngine;

[System.Serializable]
public class Accelermeter_Test : MonoBehaviour {
	
	public virtual void Start ()
	{
		Input.gyro.enabled = true;
	}
	
	public virtual void Update ()
	{
		transform.rotation = Input.gyro.attitude;
	}
}
