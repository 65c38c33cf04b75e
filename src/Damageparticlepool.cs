/*
 * Holds a small pool of particle systems for each prefab under the hit-effects resource folder,
 * keyed by prefab name, and exposes them through a static instance. Awake builds every pool, with
 * fewer copies and lower particle caps on performance tier 1. Execute picks the named pool and
 * plays its next system in rotation.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageParticlePool : MonoBehaviour
{
	/// <summary>
	/// Pooled objects are parked far outside the play area while idle.
	/// </summary>
	private static Vector3 storagePosition = new Vector3(-9999f, -9999f, -9999f);

	private Dictionary<string, Queue<ParticleSystem>> pools;

	private static DamageParticlePool instance;

	private GameObject poolParent;

	private string poolsPath = "Effects/ParticleHit/";

	private int poolSize = 3;

	private int maxParticles = 300;

	public void Awake()
	{
		if (TheDevice.performanceTier == 1)
		{
			poolSize = 1;
			maxParticles = 60;
		}
		poolParent = new GameObject("DamageParticles");
		poolParent.transform.position = storagePosition;
		instance = this;
		pools = new Dictionary<string, Queue<ParticleSystem>>();
		foreach (GameObject prefab in Resources.LoadAll<GameObject>(poolsPath))
		{
			addItem(prefab);
		}
	}

	private void addItem(GameObject _prefab)
	{
		// Dictionary.Add throws if two loaded prefabs share a name.
		pools.Add(_prefab.name, new Queue<ParticleSystem>(poolSize));
		for (int i = 0; i < poolSize; i++)
		{
			GameObject clone = InstantiateElement(_prefab);
			clone.transform.parent = poolParent.transform;
			clone.transform.position = storagePosition;
			ParticleSystem particles = clone.GetComponent<ParticleSystem>();
			particles.maxParticles = maxParticles;
			pools[_prefab.name].Enqueue(particles);
			clone.SetActive(false);
		}
	}

	private void OnDestroy()
	{
		instance = null;
	}

	private GameObject LoadPrefab(string name)
	{
		return (GameObject)Resources.Load(poolsPath + name);
	}

	private GameObject InstantiateElement(GameObject prefab)
	{
		GameObject clone = (GameObject)UnityEngine.Object.Instantiate(prefab, storagePosition, Quaternion.identity);
		clone.name = prefab.name;
		return clone;
	}

	public static void Execute(string name, Vector3 position, Quaternion _rotation)
	{
		// Before Awake or after OnDestroy the instance is null and the call does nothing.
		if (instance != null)
		{
			if (instance.pools.ContainsKey(name) && instance.pools[name].Count > 0)
			{
				ParticleSystem particleSystem = instance.pools[name].Dequeue();
				particleSystem.transform.position = position;
				particleSystem.transform.rotation = _rotation;
				// A system that is still active is rewound instead of replayed, so rapid calls on
				// a one-copy pool restart the same burst at the new position.
				if (particleSystem.gameObject.activeSelf)
				{
					particleSystem.time = 0f;
				}
				else
				{
					particleSystem.gameObject.SetActive(true);
					particleSystem.Play();
				}
				instance.pools[name].Enqueue(particleSystem);
			}
			else
			{
				Debug.Log("no such particles ");
			}
		}
	}
}
