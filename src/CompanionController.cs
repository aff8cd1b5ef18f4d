/*
 * Places this object near the left screen edge, then builds the chosen companion from the database
 * as its child.
 */
using UnityEngine;

public class CompanionController : MonoBehaviour 
{
	public CompanionDatabase database;
	public Vector3 positionOffset;
	
	private PlayerInfo playerInfo;
	
	public virtual void Awake()
	{
		// Only the horizontal viewport coordinate changes, to 9% of the width. The viewport height
		// and camera depth stay the same.
		Vector3 screenSpace = Camera.main.WorldToViewportPoint(transform.position);
		Debug.Log(screenSpace.x);
		Vector3 finalPoint = Camera.main.ViewportToWorldPoint( new Vector3(.09f, screenSpace.y, screenSpace.z) );
		transform.position = finalPoint;
	}
	
	public virtual CharacterBonus LoadCompanion()
	{
		playerInfo = PlayerInfo.Get();
		// companionIndex selects the prefab in database.companions.
		CharacterBonus companionInstance = Object.Instantiate(database.companions[playerInfo.companionIndex]);
		
		companionInstance.transform.parent = transform;
		companionInstance.transform.localPosition = positionOffset;
		// The local rotation takes the prefab's rotation, so it is relative to this parent.
		companionInstance.transform.localRotation = database.companions[playerInfo.companionIndex].transform.rotation;
		companionInstance.transform.localScale = database.companions[playerInfo.companionIndex].transform.localScale;
		return companionInstance;
	}
}
