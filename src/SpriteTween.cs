/// <summary>
/// Ties a tween, by its id, to the sprite property it animates, and says whether the sprite is
/// removed afterward.
/// </summary>
public struct SpriteTween
{
	public int tweenId;

	public TweenProperty property;

	public bool removeSpriteAfterTween;
}
