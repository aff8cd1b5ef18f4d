using UnityEngine;

/// <summary>
/// An inspector range whose random value runs from min to max, both included.
/// </summary>
[System.Serializable]
public class RandomInt {
	public int min;
	public int max;
	
	public int random
	{
		get { return Random.Range(min, max + 1); }
	}
}
