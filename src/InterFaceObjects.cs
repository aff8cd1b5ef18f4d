/*
 * Serializable group of UI references used by CannonBallController. It holds five animator and
 * text pairs filled in resolution order, the bet and total texts, and the hint group whose alpha
 * is faded.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class InterFaceObjects {
    public Animator ballOne;
    public Animator ballTwo;
    public Animator ballThree;
    public Animator ballFour;
    public Animator ballFive;

    public Text ballOneScore;
    public Text ballTwoScore;
    public Text ballThreeScore;
    public Text ballFourScore;
    public Text ballFiveScore;

    public Text betText;
    public Text scoreText;

    public CanvasGroup hintText;
}
