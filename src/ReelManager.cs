/*
 * Runs one spin of the five reels. RunReels draws a random stop for each reel, StartReels ramps up
 * speed and blur opacity, and SpinReels spins at full speed and then empties the reels. StopReels
 * halts the reels from left to right, rebuilds their spin symbols, saves the stops to PlayerInfo
 * and calls machineController.ReelsStopped. Each stage starts the next as a coroutine, and
 * stopNumbers carries the draw through to the last stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityScript.Lang;

[System.Serializable]
public class ReelManager : MonoBehaviour
{
	private PlayerInfo playerInfo;

	public MachineController machineController;

	public SymbolAnimator[] symbols;
	public Reel[] reels;

	public Material reelMotionBlurMaterial;

	//Reel Spinn Speed Variables
	public float reelSpinnTime;
	public float reelSeperationStopDelay;

	public AudioSource spinReelOneAudio;
	public AudioSource spinReelTwoAudio;
	public AudioSource spinReelThreeAudio;
	public AudioSource spinReelFourAudio;
	public AudioSource spinReelFiveAudio;
	public AudioSource stopReelsAudio;

	public float maxSpeed;
	public float rampUpTime;

	public Array stopNumbers;

	public ReelManager()
	{
		reelSpinnTime = 2;
		reelSeperationStopDelay = 0.2f;

		maxSpeed = 400;
		rampUpTime = 0.5f;
	}

	public virtual void Awake()
	{
		playerInfo = PlayerInfo.Get();
		// This runs before the reels' Start, so each reel first builds around the stops last saved
		// in PlayerInfo. At least five reels are required.
		reels[0].centerSlot = playerInfo.reelStops.reelOne;
		reels[1].centerSlot = playerInfo.reelStops.reelTwo;
		reels[2].centerSlot = playerInfo.reelStops.reelThree;
		reels[3].centerSlot = playerInfo.reelStops.reelFour;
		reels[4].centerSlot = playerInfo.reelStops.reelFive;
	}

	/// <summary>
	/// Turns a comma list such as "9,5,1" into that reel's symbol order.
	/// </summary>
	public virtual void SetReelStrip(int reelNumber, string symbolString)
	{
		string[] symbols = symbolString.Split(',');
		reels[reelNumber].reelSymbolOrder = new int[symbols.Length];
		for(var i = 0; i < symbols.Length; i++)
		{
			// Every entry must parse as an integer. The values are 1-based symbol numbers, since
			// Reel subtracts 1 from them.
			reels[reelNumber].reelSymbolOrder[i] = int.Parse(symbols[i]);
		}
	}

	public virtual void RunReels()
	{
		stopNumbers = new Array();
		for(var i = 0; i < reels.Length; i++)
		{
			// The integer max is exclusive, so each stop is a valid index from 0 to length-1.
			stopNumbers.Add(Random.Range(0, reels[i].reelSymbolOrder.Length));
		}
		StartCoroutine(StartReels());
	}

	public virtual IEnumerator StartReels()
	{
		var rampUp = 0f;
		var rampUpOffset = 0f;
		for(var i = 0; i < reels.Length; i++)
		{
			reels[i].ShowHideMotionBlur(true);
		}
		spinReelOneAudio.Play();
		spinReelTwoAudio.Play();
		spinReelThreeAudio.Play();
		spinReelFourAudio.Play();
		spinReelFiveAudio.Play();
		while(rampUp < 1)
		{
			// Example: rampUpTime 0.5 and a 0.1 s frame give rampUp 0.2, a speed of 80 and a -8
			// degree step. Lerp clamps, so any overshoot caps at maxSpeed.
			rampUp += Time.deltaTime / rampUpTime;
			rampUpOffset = Mathf.Lerp(0, maxSpeed, rampUp);
			var blurAlpha = Mathf.Lerp(0, 1, rampUp);
			var blurColor = reelMotionBlurMaterial.color;
			blurColor.a = blurAlpha;
			reelMotionBlurMaterial.color = blurColor;
			for(var i = 0; i < reels.Length; i++)
			{
				reels[i].OffsetRotation(Time.deltaTime * -rampUpOffset);
			}
			yield return null;
		}
		StartCoroutine(SpinReels());
	}

	public virtual IEnumerator SpinReels()
	{
		var timer = 0f;
		while(timer < 1)
		{
			timer += Time.deltaTime / reelSpinnTime;
			for(var i = 0; i < reels.Length; i++)
			{
				reels[i].OffsetRotation(Time.deltaTime * -maxSpeed);
			}
			yield return null;
		}
		foreach(var reel in reels)
		{
			// The reels keep turning empty under the blur until they stop. Clearing them here lets
			// StopAt rebuild each reel from empty.
			reel.CleanReel();
		}
		StartCoroutine(StopReels());
	}

	public virtual IEnumerator StopReels()
	{
		reels[0].StopAt((int)stopNumbers[0]);
		spinReelOneAudio.Stop();
		stopReelsAudio.Play();
		var timer = 0f;
		// Each later reel stops reelSeperationStopDelay seconds after the one before it, while it
		// and the reels after it keep spinning. With the defaults, the fifth reel stops about 0.8
		// s after the first.
		for(var i = 1; i < reels.Length; i++)
		{
			timer = 0;
			while(timer < 1)
			{
				timer += Time.deltaTime / reelSeperationStopDelay;
				for(var j = i; j < reels.Length; j++)
				{
					reels[j].OffsetRotation(Time.deltaTime * -maxSpeed);
				}
				yield return null;
			}
			reels[i].StopAt((int)stopNumbers[i]);
			stopReelsAudio.Play();
			if(i == 1)
				spinReelTwoAudio.Stop();
			else if(i == 2)
				spinReelThreeAudio.Stop();
			else if(i == 3)
				spinReelFourAudio.Stop();
			else
				spinReelFiveAudio.Stop();
		}
		foreach(var reel in reels)
		{
			StartCoroutine(reel.BuildForSpinn());
		}
		// The stops are saved before the controller is told, so ReelsStopped sees the final
		// positions.
		playerInfo.reelStops.reelOne = reels[0].centerSlot;
		playerInfo.reelStops.reelTwo = reels[1].centerSlot;
		playerInfo.reelStops.reelThree = reels[2].centerSlot;
		playerInfo.reelStops.reelFour = reels[3].centerSlot;
		playerInfo.reelStops.reelFive = reels[4].centerSlot;
		machineController.ReelsStopped();
	}
}
