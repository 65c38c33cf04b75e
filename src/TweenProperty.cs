/// <summary>
/// Names the property a tween drives, from position and scale to color, alpha, and child or local
/// rotation.
/// </summary>
public enum TweenProperty
{
	position,
	additivePosition,
	scale,
	child_rot,
	rgb,
	alpha,
	child_scale,
	local_rot,
	child_and_local_rot,
	child_and_local_scale
}
