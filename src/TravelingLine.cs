/*
 * Places dots along a spline taken from a spline window. It places them either all at once or one
 * at a time, ending with an X mark.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class TravelingLine : MonoBehaviour {
	[Header("Connections")]
	public GameObject waypointPrefab;
	public GameObject xMarkPrefab;
	public SplineTool.SplineWindow splineWindow;
	private SplineTool.Spline spline;
	
	[Header("Settings")]
	public int numberOfDots = 10;
   
    public virtual void Awake ()
	{
		if(splineWindow != null)
			spline = splineWindow.spline;
	}
	
	public virtual void Build ()
	{
		// Dots sit at spline times i/numberOfDots; 10 dots use 0, 0.1, ..., 0.9, leaving the end
		// at 1.0 to the X mark.
		float seperation = 1.0f/numberOfDots;
		for(int i=0; i<numberOfDots; i++)
		{
			GameObject dot = Instantiate(waypointPrefab, spline.GetPointAtTime(seperation * i), Quaternion.Euler(Vector3.right * 90));
			dot.transform.parent = transform;
		}
	}
	
	public virtual IEnumerator Draw (float time)
	{
		float seperation = 1.0f/numberOfDots;
		// Spreads the total time evenly: 10 seconds over 10 dots waits one second after each dot.
		float delay = time/numberOfDots;
		for(int i=0; i<numberOfDots; i++)
		{
			GameObject dot = Instantiate(waypointPrefab, spline.GetPointAtTime(seperation * i), Quaternion.Euler(Vector3.right * 90));
			dot.transform.parent = transform;
			yield return new WaitForSeconds(delay);
		}
		
		GameObject xMark = Instantiate(xMarkPrefab, spline.GetPointAtTime(1.0f), Quaternion.Euler(Vector3.right * 90));
		xMark.transform.parent = transform;
	}
}
