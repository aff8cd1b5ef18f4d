/*
 * In LateUpdate, copies the tracked object's position plus a world-space offset, and its rotation
 * followed by an extra local rotation.
 */
using UnityEngine;

[System.Serializable]
public class UIObjectFallower : MonoBehaviour {
	public GameObject trackingObject;
	public Vector3 localOffset;
	public Vector3 rotationOffset;
	
	public virtual void  LateUpdate (){
		transform.position = trackingObject.transform.position + localOffset;
		transform.rotation = trackingObject.transform.rotation * Quaternion.Euler(rotationOffset);
	}
}
