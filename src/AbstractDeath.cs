using UnityEngine;

/// <summary>
/// A death component: AbstractHealth calls die() on each of these when its object dies.
/// </summary>
public abstract class AbstractDeath : MonoBehaviour {
	public abstract void die();
}
