/// <summary>
/// Ties a tween, by its id, to the entity property that it animates.
/// </summary>
public struct FEntityTween
{
	public int tweenId;

	public TweenProperty property;
}
