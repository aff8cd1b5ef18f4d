/*
 * Handles two timed rewards, stored in the player info as Unix seconds. When the daily bonus is
 * due, a panel opens; collecting it pays payouts[day] into the bank and schedules the next bonus
 * one day later. The chest shows a countdown and, once due, a collect button. Collecting plays an
 * opening animation and restarts a three-hour timer.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class PayoutManager : MonoBehaviour {
	[System.NonSerialized]
	private static int dayLength = 86400;
	
	[Header("Daily Payouts")]
    public DailyPayoutManager payoutPanel;
    public int[] payouts;
	public UnityEngine.UI.Text bankText;
	public GameObject analyticsManager;
	
	[Header("Chest Payouts")]
    public GameObject chestCollectButton;
    public GameObject chestCollectCountdown;
    public UnityEngine.UI.Text chestCollectTimer;
    public int chestNextCollectTime;
    public RandomInt chestPayout;
    public Animator chestAnimator;
	
	[System.NonSerialized]
	private static int chestOpenTimer = 10800;
	private PlayerInfo playerInfo;

	public virtual void Start ()
	{
		playerInfo = PlayerInfo.Get();
		
		chestNextCollectTime = playerInfo.nextCollectTime;
		chestCollectButton.SetActive(false);
		chestCollectCountdown.SetActive(true);
		
		int dayCollectDelay = playerInfo.dayCollectTime - TimeUtils.ConvertToUnixTimestamp(System.DateTime.UtcNow);
		
		if(dayCollectDelay < 0)
		{
			// A bonus collected at T is due at T+86400. Opening at T+86400+100 gives -100 and
			// keeps the streak, while past T+172800 the delay drops below -86400 and the streak
			// restarts at day 0.
			if(dayCollectDelay < -dayLength)
			{
				playerInfo.day = 0;
			}
			
			payoutPanel.gameObject.SetActive(true);
			
			payoutPanel.SetupDay(playerInfo.day);
		}
	}
	
	public virtual void OnCollectDailyBonus ()
	{
		StartCoroutine(CountUpBankCoins(payouts[playerInfo.day]));
		
		//Add day length to current time and save.
		playerInfo.dayCollectTime = TimeUtils.ConvertToUnixTimestamp(System.DateTime.UtcNow) + dayLength;
		
		analyticsManager.SendMessage("DailyBonus", playerInfo.day);
		
		GameObject.Find("NotificationManager").SendMessage("SetupDailyReminder");
		
		// Day stops at 4, so payouts needs at least five entries, and the fifth one repeats.
		if(playerInfo.day < 4)
			playerInfo.day = playerInfo.day + 1;

		playerInfo.Save();
		
		payoutPanel.gameObject.SetActive(false);
	}
	
	public virtual IEnumerator CountUpBankCoins (int amount)
	{
		int start = playerInfo.bank;
		int end = start + amount;
		
		float currentTime = 0;
		
		// The bank is saved at once. The loop only animates the text over about one second, and
		// Lerp clamps, so the last frame shows the full total.
		playerInfo.bank = playerInfo.bank + amount;
		playerInfo.Save();
		
		while(currentTime < 1.0f)
		{
			currentTime += (Time.deltaTime/(1.0f));
			
			bankText.text = Mathf.Lerp(start, end, currentTime).ToString("n0");
			
			yield return null;
		}
	}
	
	public virtual void CollectChestBonus ()
	{
		// The coin amount goes to the animator's object via SetCoins; this method itself leaves
		// the bank unchanged.
		chestAnimator.SendMessage("SetCoins", chestPayout.random);
		
		chestAnimator.SetTrigger("Open");

	    GameObject.Find("NotificationManager").SendMessage("SetupChestReminder");
		
		chestNextCollectTime = TimeUtils.ConvertToUnixTimestamp(System.DateTime.UtcNow) + chestOpenTimer;
		playerInfo.nextCollectTime = chestNextCollectTime;
		playerInfo.Save();
		chestCollectButton.SetActive(false);
		chestCollectCountdown.SetActive(true);
	}
	
	public virtual void Update()
	{
		int secondsThere = chestNextCollectTime - TimeUtils.ConvertToUnixTimestamp(System.DateTime.UtcNow);
		if(secondsThere > 0)
		{
			// E.g. 3725 seconds left shows as 1:02:05.
			int hour = secondsThere / 3600;
			secondsThere -= hour * 3600;
			int minute = secondsThere / 60;
			secondsThere -= minute * 60;
			int seconds = secondsThere;
			
			chestCollectTimer.text = string.Format("{0:0}:{1:00}:{2:00}", hour, minute, seconds);
 		}else if(chestCollectButton.activeSelf == false){
			chestCollectButton.SetActive(true);
			chestCollectCountdown.SetActive(false);
		}
	}
}
