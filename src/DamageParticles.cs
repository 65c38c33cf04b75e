/*
 * Plays a hit burst from one shared, static, round-robin pool of particle systems, tinted per
 * component and raised by positionYFix. initPool must run before any burst shows; until then, or
 * after clearPool, calls do nothing.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class DamageParticles : DamageEffect
{
	private static Queue<ParticleSystem> pool;

	private static int poolSize = 10;

	private static string path = "Effects/ParticleHit/ParticleHit_White";

	[SerializeField]
	private float positionYFix;

	private float yVector;

	[SerializeField]
	public Color32 m_color = Color.white;
	public override void execute(int _hpChange)
	{
		explodeParticles();
	}

	public void explodeParticles()
	{
		Vector3 position = base.transform.position;
		position.y += positionYFix;
		getNext(position, base.transform.rotation, m_color);
	}

	public static void clearPool()
	{
		pool = null;
	}

	public static void initPool(int count)
	{
		pool = new Queue<ParticleSystem>();
		foreach (GameObject instance in ResourcesHelper.LoadAndInstantiateMany(path, count))
		{
			pool.Enqueue(instance.GetComponent<ParticleSystem>());
		}
	}

	public static void getNext(Vector3 _position, Quaternion _rotation, Color32 _color)
	{
		// Each system is dequeued and re-enqueued at once, so with 10 systems the 11th call reuses
		// the first, restarting it from time zero if it is still active.
		if (pool != null && pool.Count > 0)
		{
			ParticleSystem particleSystem = pool.Dequeue();
			particleSystem.transform.position = _position;
			particleSystem.transform.rotation = _rotation;
			particleSystem.startColor = _color;
			if (particleSystem.gameObject.activeSelf)
			{
				particleSystem.time = 0f;
			}
			else
			{
				particleSystem.gameObject.SetActive(true);
				particleSystem.Play();
			}
			pool.Enqueue(particleSystem);
		}
	}
}
