/*
 * Lists how a play treats a target's disabled state, with DoNothing as the zero default.
 */
namespace AnimationOrTween
{
	public enum EnableCondition
	{
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState
	}
}
