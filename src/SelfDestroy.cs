/*
 * Destroys its own game object the serialized number of seconds after it wakes.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour
{

	[SerializeField] private float time;

	private void Awake()
	{
		Invoke("destroy", time);
	}

	private void destroy()
	{
		GameObject.Destroy(gameObject);
	}
}
