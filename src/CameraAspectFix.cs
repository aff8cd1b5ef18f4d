/*
 * Sets the frame-rate target to 60. On screens narrower than 16:10, it moves the object along a
 * line through its 16:10 placement and its 4:3 placement, picking the point from the current
 * width-to-height ratio. World and Local modes first capture the current position as the 16:10
 * point.
 */
using UnityEngine;

[System.Serializable]
public class CameraAspectFix : MonoBehaviour {
	public MovementSpace space = MovementSpace.World;
	public Vector3 fourByThreePostion;
	public Vector3 sixteenByTenPostion;
	public int maxVerticalResolution = 720;
	
	public virtual void Awake()
	{
		float ratio = (float)Screen.width/Screen.height;
		
		Application.targetFrameRate=60;
		
		// This appears to adjust for screens that are a squarer aspect ratio
		if(ratio < 16.0f/10.0f)
		{
			if(space == MovementSpace.World)
			{
				sixteenByTenPostion = transform.position;
				transform.position = new Vector3(LineMath(ratio, sixteenByTenPostion.x, fourByThreePostion.x), LineMath(ratio, sixteenByTenPostion.y, fourByThreePostion.y), LineMath(ratio, sixteenByTenPostion.z, fourByThreePostion.z));
			}
			else if(space == MovementSpace.Local)
			{
				sixteenByTenPostion = transform.localPosition;
				transform.localPosition = new Vector3(LineMath(ratio, sixteenByTenPostion.x, fourByThreePostion.x), LineMath(ratio, sixteenByTenPostion.y, fourByThreePostion.y), LineMath(ratio, sixteenByTenPostion.z, fourByThreePostion.z));
			}
			else
			{
				// Any other space keeps the inspector's 16:10 value and subtracts the computed
				// point from the local position.
				transform.localPosition -= new Vector3(LineMath(ratio, sixteenByTenPostion.x, fourByThreePostion.x), LineMath(ratio, sixteenByTenPostion.y, fourByThreePostion.y), LineMath(ratio, sixteenByTenPostion.z, fourByThreePostion.z));
			}
		}
	}
	
	public virtual float LineMath(float ratio, float valOne, float valTwo)
	{
		// Returns valOne + m*(ratio-1.6), a line giving valOne at 1.6 and valTwo at 1.33; e.g. 10
		// and 4.6 give m=20, and ratio 1.33 yields 10 - 5.4 = 4.6.
		float m = (valOne - valTwo)/0.27f;
		float b = m*1.6f - valOne;
		
		return m * ratio - b;
	}
}
