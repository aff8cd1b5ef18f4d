/*
 * Spawn settings read by CannonBallController.BoatSpawnLoop: the delay range between boats, the
 * range of normal boat values, and the rare boat's value and chance.
 */
using UnityEngine;

[System.Serializable]
public class BoatSpawning {
	public float minTimeBetween = 0.5f;
	public float maxTimeBetween = 5.0f;
	public int boatLowValue = 1;
	public int boatHighValue = 10;
    public int rareBoatValue = 25;
    /// <summary>
    /// A rare boat spawns when a roll in 0 to 1 exceeds this, so 0.99 gives about a 1% chance.
    /// </summary>
    public float rareSpawnPrecentage = 0.99f;

    public Boat boatPrefab;
    public Boat rareBoatPrefab;

	public Transform boatSpawnPoint;

	public bool spawningBoats  = true;

}
