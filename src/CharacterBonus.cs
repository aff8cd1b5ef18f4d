/*
 * Base for companion effects whose ApplyBonus does nothing. Subclasses override it and check the
 * controller's runtime type.
 */
using UnityEngine;

public class CharacterBonus : MonoBehaviour
{
	public virtual void ApplyBonus(object contoller)
	{}
}
