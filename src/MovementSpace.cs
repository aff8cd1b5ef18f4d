/// <summary>
/// The space in which CameraAspectFix moves its object.
/// </summary>
public enum MovementSpace
{
	World,
	Local
}
