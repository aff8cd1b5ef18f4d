/*
 * Runs one round of the mini-game. Awake takes the bet from a scene object named "DataMessenger",
 * or uses 5 without it, and then applies the companion bonus. Start begins an endless boat spawn
 * loop and fades in a hint if no ball was dropped within five seconds. Each mouse press drops at
 * most one of five balls. Each ball is resolved once through BoatHit, either by a boat with its
 * value or by the kill floor with 0. After the fifth resolution, GameFinished totals the scores
 * times the bet, reports them and opens the win popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; 

public class CannonBallController : MonoBehaviour {
	
    public GUIText scoreText;
	public int numberOfBoatsHit;
	public int numberOfBallsDropped;

    public WinPopup winPopup;
    public CompanionController companionController;
    public MachineLevelController levelController;

	public CannonBall connonballPrefab;
	public Transform cannonballSpawnPoint;


    public int currentBet;
    /// <summary>
    /// One slot per ball index 0 to 4, where -1 means not yet resolved.
    /// </summary>
    public int[] scores = new int[] { -1, -1, -1, -1, -1 };
    public int totalScores = 0;

	public BoatSpawning boatSpawning;

	public float dropCooldown = 0.5f;

	public Waves waves;

    public InterFaceObjects interFaceObjects;

	/// <summary>
	/// Edge-detection flag, so holding the button down drops only one ball.
	/// </summary>
	private bool pressDected = false;
	private bool coolDownActive = false;
    private DataMessenger dataMessenger;
    /// <summary>
    /// Counts resolved balls in the order they land, which picks the UI slot; this order need not
    /// match the ball index.
    /// </summary>
    private int ballsCounted = 0;
    private bool ballDropped = false;
    private bool hintShowing = false;

    public GameObject analyticsManager;

    public void Awake()
    {
        GameObject dataMessenger = GameObject.Find("DataMessenger");
        if (dataMessenger)
        {
            this.dataMessenger = dataMessenger.GetComponent<DataMessenger>();
            currentBet = this.dataMessenger.currentBet;

        }
        else
            currentBet = 5;        

        //apply current companion
        CharacterBonus bonus = companionController.LoadCompanion();
        bonus.ApplyBonus(this);


        //Analytics
        analyticsManager.SendMessage("SceneSelect", "MiniGame");

        //SwitchSceneMusic
        MusicBox.PlayMiniGameTrack();

    }

    public IEnumerator Start () {
		StartCoroutine(BoatSpawnLoop()); 

		UpdateDebugText();
        
        interFaceObjects.betText.text = currentBet.ToString("n0");

        // The hint check runs once, five seconds after start.
        yield return new WaitForSeconds(5);

        if (!ballDropped)
            StartCoroutine(ShowHint());
	}

    public IEnumerator ShowHint()
    {
        hintShowing = true;
        float currentTime = 0;
        while (currentTime < 1)
        {
            // Dividing by 0.5 makes the fade last about half a second; Mathf.Lerp clamps alpha to
            // 0..1.
            currentTime += Time.deltaTime / 0.5f;
            interFaceObjects.hintText.alpha = Mathf.Lerp(0, 1, currentTime);
            yield return null;
        }
    }

    public IEnumerator HideHint()
    {
        // Clearing the flag at once stops Update from starting HideHint again on later frames.
        hintShowing = false;
        float currentTime = 0;
        while (currentTime < 1)
        {
            currentTime += Time.deltaTime / 0.5f;
            interFaceObjects.hintText.alpha = Mathf.Lerp(1, 0, currentTime);
            yield return null;
        }
    }

    // When a boat is hit, adjust the boat, score, current score
    public void BoatHit(int value, int ballNumber)
    {
		// This counts every call, including kill-floor zeros and repeat reports for a ball that
		// already scored.
		numberOfBoatsHit ++;
        // Only the first report for a ball counts. A ball that sinks a boat and later reaches the
        // kill floor keeps the boat's value rather than 0.
        if (scores[ballNumber] == -1)
        {

            scores[ballNumber] = value;
            totalScores += value;
            // The slot follows resolution order: if ball 2 lands first, its value appears in the
            // first slot.
            switch (ballsCounted)
            {
                case 0:
                    interFaceObjects.ballOneScore.text = value.ToString();
                    interFaceObjects.ballOne.SetTrigger("drop");
                    break;
                case 1:
                    interFaceObjects.ballTwoScore.text = value.ToString();
                    interFaceObjects.ballTwo.SetTrigger("drop");
                    break;
                case 2:
                    interFaceObjects.ballThreeScore.text = value.ToString();
                    interFaceObjects.ballThree.SetTrigger("drop");
                    break;
                case 3:
                    interFaceObjects.ballFourScore.text = value.ToString();
                    interFaceObjects.ballFour.SetTrigger("drop");
                    break;
                case 4:
                    interFaceObjects.ballFiveScore.text = value.ToString();
                    interFaceObjects.ballFive.SetTrigger("drop");
                    break;

            }


            // For example, scores 7 and 3 with a bet of 5 show "50".
            interFaceObjects.scoreText.text = (totalScores * currentBet).ToString("n0");

            // This is checked before the increment, so a value of 4 means this call resolved the
            // fifth ball.
            if (ballsCounted >= 4)
                StartCoroutine(GameFinished());

            ballsCounted++;
        }
	}


    public IEnumerator GameFinished()
    {
        yield return new WaitForSeconds(2);

        // Each resolution fills a distinct slot, so after five of them no slot is still -1. For
        // example, 5+0+10+25+3 = 43 with a bet of 5 gives 215.
        int boatPoints = scores[0] + scores[1] + scores[2] + scores[3] + scores[4];
        int totalPoints = boatPoints * currentBet;

        Dictionary<string, object> myDictionary = new Dictionary<string, object>();
        myDictionary["Boat 1 Value"] = scores[0];
        myDictionary["Boat 2 Value"] = scores[1];
        myDictionary["Boat 3 Value"] = scores[2];
        myDictionary["Boat 4 Value"] = scores[3];
        myDictionary["Boat 5 Value"] = scores[4];
        myDictionary["Bet Amount"] = currentBet;
        myDictionary["Total Coins"] = totalPoints;
        // SendMessage calls a method named "MiniGame" on the analytics object, passing the
        // per-boat values, the bet and the total.
        analyticsManager.SendMessage("MiniGame", myDictionary);


        StartCoroutine(winPopup.ShowPopup(totalPoints));
    }

    public void UpdateDebugText()
    {
        // This runs only from Start, so it shows the initial -1 slots and the bet.
        scoreText.text = scores[0] + " + " + scores[1] + " + " + scores[2] + " + " + scores[3] + " + " + scores[4] + " x " + currentBet + " Bet";
    }

    public IEnumerator RotateTo(GameObject animationObject, Vector3 angle, float animationTime)
    {
		Vector3 startRotation = animationObject.transform.localEulerAngles;
        float currentTime = 0;
        while (currentTime < 1)
        {
            currentTime += Time.deltaTime / animationTime;
            // Euler angles are lerped per component, so going from 350 to 10 turns 340 degrees the
            // long way.
            animationObject.transform.localEulerAngles = Vector3.Lerp(startRotation, angle, currentTime);
            yield return null;
        }

    }

    public IEnumerator DropCannonBall()
    {
		// Only drop if the cooldown is done

		if (numberOfBallsDropped < 5 && !coolDownActive)
		{		
			CannonBall cannonBall = Instantiate(connonballPrefab, cannonballSpawnPoint.position, Quaternion.identity);
			// The ball number is the count before the increment, so balls get indexes 0 to 4 in
			// drop order.
			cannonBall.ballNumber = numberOfBallsDropped;

			numberOfBallsDropped ++;

            coolDownActive = true;
			yield return new WaitForSeconds(dropCooldown);
			coolDownActive = false;

		}

    }

	public IEnumerator BoatSpawnLoop()
	{
		
		// The flag is re-read only after each wait, so clearing it stops spawning after the
		// current delay.
		while(boatSpawning.spawningBoats)		
		{
			float rareSpawnRoll = Random.Range(0.0f, 1.0f);

			if(rareSpawnRoll > boatSpawning.rareSpawnPrecentage)
			{
				Boat rareBoat = Instantiate(boatSpawning.rareBoatPrefab, boatSpawning.boatSpawnPoint.position, Quaternion.Euler(0, 90, 0));	
				rareBoat.controller = this;
				rareBoat.pointValue = boatSpawning.rareBoatValue;
				rareBoat.waves = waves;
			}		
			else
			{
				Boat boat = Instantiate(boatSpawning.boatPrefab, boatSpawning.boatSpawnPoint.position, Quaternion.Euler(0, 90, 0));
				boat.controller = this;
				// The integer Random.Range excludes its upper bound, so +1 makes boatHighValue
				// reachable: the defaults give 1 to 10.
				boat.pointValue = Random.Range(boatSpawning.boatLowValue, boatSpawning.boatHighValue+1);
				boat.waves = waves;
			}
			
			yield return new WaitForSeconds(Random.Range(boatSpawning.minTimeBetween, boatSpawning.maxTimeBetween));
		}

	}

	// Update is called once per frame
	public void Update () {
		
        // hide the hint text when first ball is dropped
        if (ballDropped && hintShowing)
            StartCoroutine(HideHint());

        // Drop ball
		if (Input.GetMouseButton(0) && !pressDected){

            // Setting this stops the delayed hint from appearing, and makes Update fade out a hint
            // that is already showing.
            ballDropped = true;
            // The flag stays set until the button is released, which clears it below.
            pressDected = true;

			// A press during cooldown still starts the coroutine, which then does nothing.
			StartCoroutine(DropCannonBall());
		}
		else if(!Input.GetMouseButton(0) && pressDected){
			pressDected = false;
		}


	}

}
