using System;

/// <summary>
/// A pooled coin that bounces; it tells its own listeners when collected.
/// </summary>
public class CollectableBouncyCoin : CollectableCoin {
	public static new event Action<int> coinPickedUp;

	protected override void tellPickedUp() {
		if (coinPickedUp != null) {
			coinPickedUp(value);
		}
	}
}
