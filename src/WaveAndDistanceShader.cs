using UnityEngine;

public class WaveAndDistanceShader : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		// Reads the material's wave vector each frame; w scales how fast x and y drift, so w of
		// zero freezes the offsets.
		Vector4 vector = GetComponent<Renderer>().material.GetVector("_WaveAndDistance");
		float d = vector.w;
		vector.x += Time.deltaTime * 0.1f * d * Random.value;
		vector.y -= Time.deltaTime * 0.1f * d * Random.value;
		GetComponent<Renderer>().material.SetVector("_WaveAndDistance", vector);
	}
}
