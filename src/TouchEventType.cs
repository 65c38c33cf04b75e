/// <summary>
/// Lists the touch events passed to entity logic: press, release inside or outside, roll in or out,
/// and move.
/// </summary>
public enum TouchEventType
{
	press,
	release,
	releaseOutside,
	rollIn,
	rollOut,
	move
}
