/*
 * Asset listing the companion prefabs that LoadCompanion indexes by the player's companionIndex.
 */
using UnityEngine;

public class CompanionDatabase : ScriptableObject
{
	public CharacterBonus[] companions;
	
}
