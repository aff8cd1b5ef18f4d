using UnityEngine;

/// <summary>
/// The water: two moving sine waves, one along x and one along z, around this object's height.
/// </summary>
public class Waves : MonoBehaviour {
	public float amplitude = 0.1f;
	public float waveLength = 4f;
	public float speed = 1f;
	
	/// <summary>
	/// The wave's offset from the still water at a world point.
	/// </summary>
	public virtual float WorldWaveHeightAt(Vector3 position)
	{
		float k = 2 * Mathf.PI / waveLength;
		return amplitude * 0.5f * (Mathf.Sin(position.x * k + Time.time * speed) + Mathf.Sin(position.z * k + Time.time * speed));
	}
	
	/// <summary>
	/// That point moved onto the water surface.
	/// </summary>
	public virtual Vector3 WaveHeightAt(Vector3 position)
	{
		return new Vector3(position.x, transform.position.y + WorldWaveHeightAt(position), position.z);
	}
}
