/*
 * Shows the mini-game winnings and, after two seconds, keeps itself alive while loading the
 * "CPS2_Machine" scene. Once that scene loads, it waits half a second and looks for a "Text_Bank"
 * object. If it finds one, it adds the winnings to the player's bank and saves. Then, over about
 * two seconds, the bank text counts up while the winnings text counts down, and finally the popup
 * destroys itself. The player is credited only when Text_Bank exists in the loaded scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class WinPopup : MonoBehaviour {

    public Text winningsLine;
    public Text popupBody;
    public GameObject popupGeo;
    public AudioSource miniPopupAudio;

    private int winnings;

    // Use this for initialization
    public void Start () {
        DontDestroyOnLoad(this.gameObject);
	}

    public IEnumerator ShowPopup(int winAmmount)
    {
        // Stored in a field because OnLevelWasLoaded reads it after the scene change.
        this.winnings = winAmmount;
        winningsLine.gameObject.SetActive(true);
        popupBody.gameObject.SetActive(true);

        popupGeo.SetActive(true);

        miniPopupAudio.Play();

        winningsLine.text = string.Format("{0:n0} Coins!", winnings);

        yield return new WaitForSeconds(2);
        // Detached and kept again before the scene change, since DontDestroyOnLoad keeps only root
        // objects.
        this.transform.parent = null;
        DontDestroyOnLoad(this.gameObject);
        Application.LoadLevel("CPS2_Machine");
    }

    /// <summary>
    /// Unity runs this as a coroutine after the new level loads; the half-second wait comes before
    /// the bank lookup.
    /// </summary>
    public IEnumerator OnLevelWasLoaded(int level)
    {
        yield return new WaitForSeconds(0.5f);
        GameObject textObject = GameObject.Find("Text_Bank");
        if (textObject)
        {

            TextMesh bankText = textObject.GetComponent<TextMesh>();

            float currentTime = 0;

            int bankStart = PlayerInfo.Get().bank;
            int bankEnd = PlayerInfo.Get().bank + winnings;

            int winStart = winnings;
            int winEnd = 0;

            // The bank is credited and saved before the animation, so the count-up only changes
            // what is displayed.
            PlayerInfo.Get().bank += winnings;
            PlayerInfo.Get().Save();

            while (currentTime < 1)
            {
                // Dividing by 2 makes the count take about two seconds.
                currentTime += Time.deltaTime / 2f;
                // With a bank of 1000 and winnings of 215, the text runs from 1,000 to 1,215; the
                // float lerp is formatted with n0.
                bankText.text = Mathf.Lerp(bankStart, bankEnd, currentTime).ToString("n0");
                winningsLine.text = string.Format("{0:n0} Coins!", Mathf.Lerp(winStart, winEnd, currentTime));

                yield return null;
            }

            yield return new WaitForSeconds(0.5f);
            Destroy(this.gameObject);
        }
    }
}
