/*
 * Groups the renderer and two text objects of one daily-payout slot.
 */
using UnityEngine;

[System.Serializable]
public class DailyPayoutObject {
	public SkinnedMeshRenderer renderer;
	public GameObject dayText;
	public GameObject payoutText;
}
