/*
 * Companion whose ApplyBonus does nothing to any controller.
 */
using UnityEngine;

public class CharacterNoneBonus : CharacterBonus
{
	public override void ApplyBonus(object contoller)
	{}
}
