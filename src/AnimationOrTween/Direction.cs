/*
 * Gives the play direction for an animation or tween as a signed value.
 */
namespace AnimationOrTween
{
	public enum Direction
	{
		/// <summary>
		/// Reverse and Forward sit on opposite sides of Toggle, which is zero and therefore the
		/// default.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1
	}
}
