/*
 * Highlights one of five daily-payout slots by giving its renderer the large mesh and by moving
 * and scaling its day and payout texts to the configured values.
 */
using UnityEngine;

[System.Serializable]
public class DailyPayoutManager : MonoBehaviour {
	public DailyPayoutObject dayOne;
	public DailyPayoutObject dayTwo;
	public DailyPayoutObject dayThree;
	public DailyPayoutObject dayFour;
	public DailyPayoutObject dayFive;
	
	public Mesh smallCubby;
	public Mesh bigCubby;
	
	public Vector3 dayTextPosition;
	public Vector3 payoutTextPosition;
	public float payoutScale = 1.0f;

	public virtual void SetupDay (int day)
	{
		switch(day)
		{
			case 0:
				SetupDayGeo(dayOne);
				break;
			case 1:
				SetupDayGeo(dayTwo);
				break;
			case 2:
				SetupDayGeo(dayThree);
				break;
			case 3:
				SetupDayGeo(dayFour);
				break;
			// Any other index, including negatives and values above 4, lands on the fifth day.
			default:
				SetupDayGeo(dayFive);
				break;
		}
	}
	
	public virtual void SetupDayGeo (DailyPayoutObject day)
	{
		// Other slots keep whatever mesh they had, and nothing here switches them back to the
		// small mesh.
		day.renderer.sharedMesh = bigCubby;
		day.dayText.transform.localPosition = dayTextPosition;
		day.payoutText.transform.localPosition = payoutTextPosition;
		day.payoutText.transform.localScale = Vector3.one * payoutScale;
	}
}
