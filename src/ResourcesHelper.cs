/*
 * Loads assets from Resources by path and optionally clones a prefab once or many times.
 */
using UnityEngine;

public static class ResourcesHelper {

	public static T Load<T>(string _path) where T : Object {
		return Resources.Load<T>(_path);
	}

	public static GameObject LoadAndInstantiate(string _path) {
		return Object.Instantiate(Resources.Load<GameObject>(_path)) as GameObject;
	}

	public static GameObject[] LoadAndInstantiateMany(string _path, int _count) {
		// The prefab is loaded once and cloned _count times; zero gives an empty array and a
		// negative count throws OverflowException.
		GameObject prefab = Resources.Load<GameObject>(_path);
		GameObject[] objects = new GameObject[_count];
		for (int i = 0; i < _count; i++) {
			objects[i] = Object.Instantiate(prefab) as GameObject;
		}
		return objects;
	}
}
