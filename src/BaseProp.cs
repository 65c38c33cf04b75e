using System;

/// <summary>
/// Reports a broken prop; listed among the prop health's death components.
/// </summary>
public class BaseProp : AbstractDeath {
	public static event Action<BaseProp> PropDestroyed;

	public override void die() {
		if (PropDestroyed != null) {
			PropDestroyed(this);
		}
	}
}
