/*
 * Spawns a named effect at ground height a set delay after the sibling DamagePoint raises
 * ApplyingDamage. The handler is attached in Start and detached in OnDestroy. Without a
 * DamagePoint the component removes itself.
 */
using System.Collections;
using UnityEngine;

public class AfterBlast : MonoBehaviour
{
	[SerializeField]
	private float blastDelay;

	private DamagePoint m_damagePoint;

	[SerializeField]
	private string effectName = "HammerExplosion";

	private void Start()
	{
		m_damagePoint = base.transform.GetComponent<DamagePoint>();
		if (m_damagePoint == null)
		{
			UnityEngine.Object.Destroy(this);
		}
		else
		{
		    m_damagePoint.ApplyingDamage += blastIt;
		}
	}

	private void OnDestroy()
	{
		if (m_damagePoint != null)
		{
		    m_damagePoint.ApplyingDamage -= blastIt;
		}
	}

	private IEnumerator explode()
	{
		// The position is captured before the wait, so later movement does not shift the effect;
		// only the height is overridden.
		Vector3 effectPosition = base.transform.position;
		yield return new WaitForSeconds(blastDelay);
		effectPosition.y = 1f;
		EffectLibrary.getObject(effectName, effectPosition, true);
	}

	private void blastIt()
	{
		StartCoroutine(explode());
	}
}
