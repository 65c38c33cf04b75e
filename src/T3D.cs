using UnityEngine;

public static class T3D {

	/// <summary>
	/// Instantiates the Resources prefab of that name.
	/// </summary>
	public static GameObject instantiateRaw(string _name, Vector3 _position, Quaternion _rotation) {
		return Object.Instantiate(Resources.Load<GameObject>(_name), _position, _rotation) as GameObject;
	}
}
