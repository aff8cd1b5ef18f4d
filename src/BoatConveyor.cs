/*
 * Moves the boat from startPoint to endPoint over totalMoveTime seconds, then holds it at the end
 * for delayTime seconds. After that it restarts from startPoint, so the boat jumps back at the
 * start of each new pass. A single normalized timer, currentTime, counts both phases from 0 to 1.
 */
using UnityEngine;

public class BoatConveyor : MonoBehaviour {
    public GameObject boat;
    public Transform startPoint;
    public Transform endPoint;

    public float totalMoveTime = 5;
    public float delayTime = 5;
    public float currentTime = 0;

    private bool moving = true;


	public void Start () {

        boat.transform.position = startPoint.position;

    }

    public void Update()
    {
        if (moving)
        {
            // With totalMoveTime 5 at 60 fps, each frame adds about 0.0033, so one pass takes
            // about 300 frames.
            currentTime += Time.deltaTime / totalMoveTime;
            boat.transform.position = Vector3.Lerp(startPoint.position, endPoint.position, currentTime);
            // Vector3.Lerp clamps t, so overshooting 1 on the last frame leaves the boat exactly
            // at endPoint.
            if (currentTime > 1)
            {
                currentTime = 0;
                moving = false;
                
            }
        }
        else
        {
            currentTime += Time.deltaTime / delayTime;
            if(currentTime > 1)
            {
                currentTime = 0;
                moving = true;

            }
        }

    }
}
