/*
 * Moves the boat along negative x every frame at moveSpeed and, until it sinks, eases its height
 * toward the wave surface offset by its starting y. The first cannon ball to hit it reports the
 * boat's point value and the ball's number to the controller. The same hit turns on gravity so the
 * boat falls, plays the collision sound and spawns the explosion prefab at the boat.
 */
using UnityEngine;


public class Boat : MonoBehaviour {

	public TextMesh pointLable;
	public int pointValue = 5;

	public float moveSpeed = 1f;

	public CannonBallController controller;

	public bool boatSunk = false;

	public Waves waves;

	public float startHeight;

    public GameObject expostion;

    public AudioSource boatCollision;

    public void Start()
    {
        startHeight = transform.position.y;
        pointLable.text = string.Format("x{0}", pointValue);

        // Two-digit values such as 10 or 25 shrink the label to three quarters so it still fits.
        if(pointValue > 9)
            pointLable.transform.localScale = Vector3.one * 0.75f;
    }
	
	public void Update () {

		// Move Position
		transform.position = transform.position + -Vector3.right * moveSpeed * Time.deltaTime;
		
		if(!boatSunk)
		{
			// Each frame closes 10% of the remaining gap to the wave height, so the easing speed
			// depends on frame rate.
			float lerpHeight = Mathf.Lerp(transform.position.y, TargetHeight(), 0.1f);
			Vector3 position = transform.position;
			position.y = lerpHeight;
			transform.position = position;
		}


	}

	public float TargetHeight()
	{
        // The wave height is negated and added to the spawn height; only x is sampled, so z has no
        // effect.
        return -waves.WorldWaveHeightAt(transform.position.x * Vector3.right) + startHeight;
        
	}

	public void OnCollisionEnter(Collision collision) {

		CannonBall cannonBall = collision.gameObject.GetComponent(typeof(CannonBall)) as CannonBall;	
	
		if(cannonBall)
		{
			// The guard makes each boat score only once, even if a second ball strikes it while it
			// sinks.
			if (!boatSunk)
			{

				controller.BoatHit(pointValue, cannonBall.ballNumber);

				// Make the boat sink
				GetComponent<Rigidbody>().useGravity = true;
				boatSunk = true;
                boatCollision.Play();

                Instantiate(expostion, transform.position, expostion.transform.rotation);




			}
				
		}
	}
}
