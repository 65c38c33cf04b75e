/*
 * Shakes the camera a set delay after the sibling DamagePoint raises ApplyingDamage. The handler
 * is attached in Start and detached in OnDestroy, and the component removes itself if there is no
 * DamagePoint.
 */
using System;
using System.Collections;
using UnityEngine;

public class AfterBlastCameraShake : MonoBehaviour
{
	[SerializeField]
	private float blastDelay;

	private DamagePoint m_damagePoint;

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

	private IEnumerator shakeAfterDelay()
	{
		yield return new WaitForSeconds(blastDelay);
		CameraShake.shakeCamera();
	}

	private void blastIt()
	{
		StartCoroutine(shakeAfterDelay());
	}
}
