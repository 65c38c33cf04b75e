/*
 * Base for effects that react to a health drop; AbstractHealth calls execute with the size of the
 * loss.
 */
using UnityEngine;

public abstract class DamageEffect : MonoBehaviour
{
	public virtual void execute(int healthChange)
	{
	}
}
