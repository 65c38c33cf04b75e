/*
 * Static round-robin pool of tinted death-particle systems, each capped at 80 particles. initPool
 * loads the pool and execute plays the next system in rotation. Before initPool, or after
 * clearPool, execute does nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public class DeathParticlesSingleColor : MonoBehaviour
{
	private static Queue<ParticleSystem> pool;

	private static int poolSize = 10;

	private static string path = "Effects/DeathParticles/ParticlesSingleColor";

	private static int maxParticles = 80;

	public static void clearPool()
	{
		pool = null;
	}

	public static void execute(Vector3 _position, Quaternion _rotation, Color32 _color)
	{
		getNext(_position, _rotation, _color);
	}

	public static void initPool(int count)
	{
		pool = new Queue<ParticleSystem>();
		foreach (GameObject instance in ResourcesHelper.LoadAndInstantiateMany(path, count))
		{
			ParticleSystem particleSystem = instance.GetComponent<ParticleSystem>();
			particleSystem.maxParticles = maxParticles;
			pool.Enqueue(particleSystem);
		}
	}

	private static void getNext(Vector3 _position, Quaternion _rotation, Color32 _color)
	{
		if (pool != null && pool.Count > 0)
		{
			// The system goes back on the queue at once, so with 10 systems the 11th call reuses
			// the first; if it is still active it is rewound to time zero rather than replayed.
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
