/*
 * Tells whether to disable a target after a play ends, keyed to the direction that finished.
 */
namespace AnimationOrTween
{
	public enum DisableCondition
	{
		/// <summary>
		/// The values use the same signs as Direction: -1 for reverse, 1 for forward, and zero for
		/// never disabling.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1
	}
}
