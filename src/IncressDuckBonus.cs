/*
 * When applied to exactly a CannonBallController, sets its boat spawner's rareSpawnPrecentage to
 * 0.98. Other controller types are left unchanged.
 */
using UnityEngine;

public class IncressDuckBonus : CharacterBonus
{
	public override void ApplyBonus(object contoller)
	{
		if(contoller.GetType() == typeof(CannonBallController))
		{
			CannonBallController controller = (CannonBallController)contoller;
			controller.boatSpawning.rareSpawnPrecentage = .98f;
		}
	}
}
