/*
 * Turns button tags 0 to 7 into actions on the machine: spin, step the bet, step the played-line
 * count, toggle autoplay, or load the pay-table or main-menu scene. Bet and line changes both wrap
 * around at their ends, refresh their text and call UpdateTotalBet. Line changes also redraw the
 * active win lines. Every action plays a button sound.
 */
using UnityEngine;

public class MachineButtonManager : MenuController
{
	public MachineController machine;
	public MeshFilter autoButton;
	public Mesh defaultAutoMesh;
	public Mesh runningAutoMesh;
	
	//Audio
	public AudioClip spinButton;
	public AudioClip increaseButton;
	public AudioClip decreaseButton;
	public AudioClip menuButton;
	public AudioSource buttonAudio;
	
	public GameObject analyticsManager;
	
	//The managing function for when button presses occur
	public override void ButtonPress(int buttonTag)
	{
		switch (buttonTag)
		{
				//Spin Button
		case 0:
			machine.SpinnReels();
			buttonAudio.PlayOneShot(spinButton);
			break;
				//Toggle bet amount up
		case 2:
				//Toggle bet amount down
		case 1:
			// The two bet cases share one body, and the tag picks the direction.
			if (buttonTag == 1)
			{
				buttonAudio.PlayOneShot(decreaseButton);
				machine.currentBetIndex--;
				// maxBetIndex is used as the last valid index of betAmounts: stepping down from 0
				// wraps to it, and stepping up past it wraps to 0.
				if (machine.currentBetIndex < 0)
					machine.currentBetIndex = machine.maxBetIndex;
			}
			else
			{
				buttonAudio.PlayOneShot(increaseButton);
				machine.currentBetIndex++;
				if (machine.currentBetIndex > machine.maxBetIndex)
					machine.currentBetIndex = 0;
			}
			// The bet amount is always read from the table at the new index, never stepped
			// directly.
			machine.currentBet = machine.betAmounts[machine.currentBetIndex];
			machine.betText.text = machine.currentBet.ToString("n0");
			machine.UpdateTotalBet();
			break;
				//Toggle line count up
		case 4:
				//Toggle line count down
		case 3:
			if (buttonTag == 3)
			{
				buttonAudio.PlayOneShot(decreaseButton);
				// The line count stays in 1..playableLineCount: stepping down from 1 wraps to
				// playableLineCount, and stepping up past it wraps to 1.
				machine.linePlayCount--;
				if (machine.linePlayCount <= 0)
					machine.linePlayCount = machine.playableLineCount;
			}
			else
			{
				buttonAudio.PlayOneShot(increaseButton);
				machine.linePlayCount++;
				if (machine.linePlayCount > machine.playableLineCount)
					machine.linePlayCount = 1;
			}
			machine.linesText.text = machine.linePlayCount.ToString();
			ShowLineCount(machine.linePlayCount);
			machine.UpdateTotalBet();
			break;
				//Toggle Autoplay
		case 5:
			machine.autoPlay = !machine.autoPlay;
			if(machine.autoPlay)
				autoButton.mesh = runningAutoMesh;
			else
				autoButton.mesh = defaultAutoMesh;
			buttonAudio.PlayOneShot(menuButton);
			break;
				//Go the the Pay Table scene
		case 6:
			// Static flag set before the load, so it is already in place when the How_To_Play
			// scene starts.
			PayTableController.backToMenu = false;
			Application.LoadLevel("How_To_Play");
			buttonAudio.PlayOneShot(menuButton);
			break;
				//Exit Button Pressed
		case 7:
			Application.LoadLevel("Main_Menu");
			buttonAudio.PlayOneShot(menuButton);
			// Tells whatever handles SceneSelect on the analytics object that the main menu was
			// chosen.
			analyticsManager.SendMessage("SceneSelect", "Main Menu");
			break;
		default:
			break;
		}
	}
	
	public override void ShowLineCount(int count)
	{
		machine.ClearWinLines();
		for (int i = 0; i <= count - 1; i++)
			machine.graphicWinLines[i].ShowLine(true);
	}
}
