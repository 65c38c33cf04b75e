/// <summary>
/// Chooses how an entity responds to collisions: full, sensor, disabled or immovable, with full as
/// the zero default.
/// </summary>
public enum CollisionResponse
{
	full,
	sensor,
	disabled,
	immovable
}
