/*
 * Each frame keeps x and z and sets y to the negated wave height sampled at the object's x and z,
 * plus its starting y.
 */
using UnityEngine;

public class Ripples : MonoBehaviour {

    public Waves waves;
    public float startHeight;
    


    public void Start()
    {
        startHeight = transform.position.y;
    }

    // Update is called once per frame
    public void Update () {

        transform.position = new Vector3(transform.position.x, -waves.WorldWaveHeightAt(new Vector3(transform.position.x, 0, transform.position.z)), transform.position.z);
        // The second assignment adds the starting height onto the wave-only y written just before.
        transform.position = new Vector3(transform.position.x, transform.position.y + startHeight, transform.position.z);

    }
}
