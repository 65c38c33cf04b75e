/*
 * Recycles fruit-splash emitters, each a group of child particle systems. The static side keeps a
 * round-robin queue: initPool fills it, ExecuteEffect takes the next emitter, moves it and starts
 * it in the given colour. Each emitter watches its own systems in Update and deactivates itself
 * once none is alive, which also ends those checks until it is used again.
 */
using System.Collections.Generic;
using UnityEngine;

public class FruitDeathEmiter : MonoBehaviour
{
	private const string path = "Effects/DeathParticles/FruitSplashSystem";

	private static Queue<FruitDeathEmiter> emitters;

	private ParticleSystem[] systems;

	private void Awake()
	{
		systems = base.gameObject.GetComponentsInChildren<ParticleSystem>();
	}

	private void Execute(Color32 _color)
	{
		// Activating first also makes Awake run for an emitter that started inactive, so systems
		// is filled before the loop.
		if (!base.gameObject.activeSelf)
		{
			base.gameObject.SetActive(true);
		}
		for (int i = 0; i < systems.Length; i++)
		{
			resetOrPlay(systems[i], _color);
		}
	}

	private void resetOrPlay(ParticleSystem _system, Color32 _targetColor)
	{
		_system.startColor = _targetColor;
		// A system still playing is rewound so the new splash starts at once with the new colour.
		if (_system.isPlaying)
		{
			_system.time = 0f;
		}
		else
		{
			_system.Play();
		}
	}

	private bool checkIfActive(ParticleSystem _system)
	{
		return _system.IsAlive();
	}

	private void Update()
	{
		bool anyAlive = false;
		for (int i = 0; i < systems.Length; i++)
		{
			if (checkIfActive(systems[i]))
			{
				anyAlive = true;
				break;
			}
		}
		if (!anyAlive)
		{
			base.gameObject.SetActive(false);
		}
	}

	public static void ExecuteEffect(Vector3 _position, Quaternion _rotation, Color32 _color)
	{
		FruitDeathEmiter next = getNext();
		next.transform.position = _position;
		next.transform.rotation = _rotation;
		next.Execute(_color);
	}

	public static void initPool(int count)
	{
		emitters = new Queue<FruitDeathEmiter>();
		foreach (GameObject instance in ResourcesHelper.LoadAndInstantiateMany(path, count))
		{
			emitters.Enqueue(instance.GetComponent<FruitDeathEmiter>());
		}
	}

	/// <summary>
	/// initPool must have run with a positive count; Dequeue on a null or empty queue throws.
	/// </summary>
	private static FruitDeathEmiter getNext()
	{
		FruitDeathEmiter fruitDeathEmiter = emitters.Dequeue();
		// Re-enqueueing at once means a busy emitter is reused when calls outnumber the pool,
		// cutting its current splash short.
		emitters.Enqueue(fruitDeathEmiter);
		return fruitDeathEmiter;
	}

	public static void clearPool()
	{
		emitters = null;
	}
}
