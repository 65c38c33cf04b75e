/*
 * Builds one death-particle object for each UV frame type, all from the same prefab, each showing
 * its own frame through DeathParticles. Awake fills the table and sets the static instance;
 * Execute moves the object for a frame type to the given spot and plays it. There is one object
 * per type, so two deaths of the same type in quick succession share it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UvFrameTypes = UvFrame.frameType;

public class DeathParticlePool : MonoBehaviour
{
	private static Vector3 storagePosition = new Vector3(-9999f, -9999f, -9999f);

	private Dictionary<int, DeathParticles> pools;

	private static DeathParticlePool instance;

	private GameObject poolParent;

	private string poolsPath = "Effects/DeathParticles/Particles";

	private int maxParticleCount = 50;

	public void Awake()
	{
		// On performance tier 1 each system is capped at 10 particles instead of 50.
		if (TheDevice.performanceTier == 1)
		{
			maxParticleCount = 10;
		}
		poolParent = new GameObject("DeathParticles");
		poolParent.transform.position = storagePosition;
		instance = this;
		pools = new Dictionary<int, DeathParticles>();
		foreach (UvFrameTypes type in Enum.GetValues(typeof(UvFrameTypes)))
		{
			addItem(type);
		}
	}

	private void addItem(UvFrameTypes _type)
	{
		GameObject prefab = LoadPrefab();
		GameObject clone = InstantiateElement(prefab);
		// AddComponent runs the new component's Awake, which setFrame needs for its mesh.
		DeathParticles deathParticles = clone.AddComponent<DeathParticles>();
		deathParticles.setFrame(_type, maxParticleCount);
		pools.Add((int)_type, deathParticles);
		clone.transform.parent = poolParent.transform;
		clone.transform.position = storagePosition;
		clone.SetActive(false);
	}

	private void OnDestroy()
	{
		instance = null;
	}

	private GameObject LoadPrefabAs(string _prefabname, string _name)
	{
		return (GameObject)Resources.Load(poolsPath + _prefabname);
	}

	private GameObject LoadPrefab()
	{
		return (GameObject)Resources.Load(poolsPath);
	}

	private GameObject InstantiateElement(GameObject prefab)
	{
		GameObject clone = (GameObject)UnityEngine.Object.Instantiate(prefab, storagePosition, Quaternion.identity);
		clone.name = prefab.name;
		return clone;
	}

	public static void Execute(UvFrameTypes _frame, Vector3 position, Quaternion _rotation)
	{
		if (instance != null)
		{
			// Keys are the integer values of the enum, matching how addItem stored them.
			DeathParticles deathParticles = instance.pools[(int)_frame];
			if (deathParticles != null)
			{
				ParticleSystem particleSystem = deathParticles.particleSystem;
				particleSystem.transform.position = position;
				particleSystem.transform.rotation = _rotation;
				// A system that is active and playing is rewound; otherwise it is activated and
				// started, which also covers the first use after addItem deactivated it.
				if (particleSystem.gameObject.activeSelf && particleSystem.isPlaying)
				{
					particleSystem.time = 0f;
				}
				else
				{
					particleSystem.gameObject.SetActive(true);
					particleSystem.Play();
				}
			}
			else
			{
				Debug.Log("no such particles ");
			}
		}
	}
}
