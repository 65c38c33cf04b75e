// Stand-in for the Unity engine's object model (no engine here): objects, game objects, components, transforms.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	[AttributeUsage(AttributeTargets.Field)]
	public class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class Object {
		[NonSerialized] internal bool destroyed;
		[NonSerialized] internal bool isAsset;
		[NonSerialized] private string objectName = string.Empty;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		public static bool operator ==(Object _a, Object _b) {
			bool aNull = (object)_a == null || _a.destroyed;
			bool bNull = (object)_b == null || _b.destroyed;
			if (aNull || bNull) {
				return aNull && bNull;
			}
			return ReferenceEquals(_a, _b);
		}

		public static bool operator !=(Object _a, Object _b) { return !(_a == _b); }

		public override bool Equals(object _o) { return _o is Object ? this == (Object)_o : (_o == null && destroyed); }

		public override int GetHashCode() { return base.GetHashCode(); }

		public override string ToString() { return name + " (" + GetType().Name + ")"; }

		/// <summary>Takes effect at the end of the frame, or after the delay.</summary>
		public static void Destroy(Object _obj, float _delay = 0f) { Engine.scheduleDestroy(_obj, _delay); }

		public static void DestroyImmediate(Object _obj) { Engine.destroyNow(_obj); }

		public static Object Instantiate(Object _original) { return Engine.instantiate(_original, null, null); }

		public static Object Instantiate(Object _original, Vector3 _position, Quaternion _rotation) { return Engine.instantiate(_original, _position, _rotation); }

		/// <summary>
		/// This stub only collects components. FindObjectsOfType&lt;GameObject&gt;() therefore
		/// returns an empty array here, while Unity returns the active game objects.
		/// </summary>
		public static T[] FindObjectsOfType<T>() where T : Object {
			List<T> found = new List<T>();
			foreach (GameObject go in Engine.sceneObjects.ToArray()) {
				if (!go.destroyed && go.activeInHierarchy) {
					foreach (Component c in go.components) {
						if (c is T && !c.destroyed) {
							found.Add((T)(object)c);
						}
					}
				}
			}
			return found.ToArray();
		}

		public static Object[] FindObjectsOfType(Type _type) {
			List<Object> found = new List<Object>();
			foreach (Component c in FindObjectsOfType<Component>()) {
				if (_type.IsInstanceOfType(c)) {
					found.Add(c);
				}
			}
			return found.ToArray();
		}
	}

	public sealed class GameObject : Object {
		[NonSerialized] internal List<Component> components = new List<Component>();
		[NonSerialized] private Transform ownTransform;
		[NonSerialized] private bool active = true;
		public int layer;
		public string tag = "Untagged";

		public GameObject() : this("New Game Object") { }

		public GameObject(string _name) : this(_name, false) { }

		internal GameObject(string _name, bool _asset) {
			name = _name;
			isAsset = _asset;
			ownTransform = new Transform();
			ownTransform.gameObject = this;
			ownTransform.isAsset = _asset;
			components.Add(ownTransform);
			if (!_asset) {
				Engine.sceneObjects.Add(this);
			}
		}

		public Transform transform { get { return ownTransform; } }

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (ownTransform.parent == null || ownTransform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool _value) {
			if (active == _value) {
				return;
			}
			active = _value;
			Engine.refresh(this);
		}

		internal void setActiveSilently(bool _value) { active = _value; }

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type _type) {
			Component c = (Component)Activator.CreateInstance(_type, true);
			c.gameObject = this;
			c.isAsset = isAsset;
			components.Add(c);
			Engine.added(c);
			return c;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public Component GetComponent(Type _type) {
			foreach (Component c in components) {
				if (_type.IsInstanceOfType(c) && !c.destroyed) {
					return c;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() {
			List<T> found = new List<T>();
			foreach (Component c in components) {
				if (c is T && !c.destroyed) {
					found.Add((T)(object)c);
				}
			}
			return found.ToArray();
		}

		/// <summary>Own components always; children only while active, unless asked for inactive ones too.</summary>
		public T GetComponentInChildren<T>() {
			T[] all = GetComponentsInChildren<T>(false);
			return all.Length > 0 ? all[0] : default(T);
		}

		public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

		public T[] GetComponentsInChildren<T>(bool _includeInactive) {
			List<T> found = new List<T>();
			collect(this, _includeInactive, found, true);
			return found.ToArray();
		}

		private static void collect<T>(GameObject _go, bool _includeInactive, List<T> _found, bool _self) {
			if (!_self && !_includeInactive && !_go.activeSelf) {
				return;
			}
			_found.AddRange(_go.GetComponents<T>());
			foreach (Transform child in _go.transform.children.ToArray()) {
				collect(child.gameObject, _includeInactive, _found, false);
			}
		}

		public void SendMessage(string _methodName) { Engine.sendMessage(this, _methodName, null, false); }

		public void SendMessage(string _methodName, object _value) { Engine.sendMessage(this, _methodName, _value, true); }

		/// <summary>
		/// The name is matched whole. A name containing '/' is not walked as a hierarchy path,
		/// unlike in Unity.
		/// </summary>
		public static GameObject Find(string _name) {
			foreach (GameObject go in Engine.sceneObjects) {
				if (!go.destroyed && go.name == _name && go.activeInHierarchy) {
					return go;
				}
			}
			return null;
		}

		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }
	}

	public class Component : Object {
		[NonSerialized] internal GameObject owner;

		public GameObject gameObject { get { return owner; } internal set { owner = value; } }
		public Transform transform { get { return owner.transform; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }
		public string tag { get { return owner.tag; } set { owner.tag = value; } }

		public T GetComponent<T>() { return owner.GetComponent<T>(); }
		public Component GetComponent(Type _type) { return owner.GetComponent(_type); }
		public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
		public T[] GetComponentsInChildren<T>(bool _includeInactive) { return owner.GetComponentsInChildren<T>(_includeInactive); }
		public void SendMessage(string _methodName) { owner.SendMessage(_methodName); }
		public void SendMessage(string _methodName, object _value) { owner.SendMessage(_methodName, _value); }

		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Renderer renderer { get { return owner.renderer; } }
		public ParticleSystem particleSystem { get { return owner.particleSystem; } }
		public Collider collider { get { return owner.collider; } }
		public Camera camera { get { return owner.camera; } }
	}

	public class Behaviour : Component {
		[SerializeField] private bool m_Enabled = true;

		public bool enabled {
			get { return m_Enabled; }
			set {
				if (m_Enabled != value) {
					m_Enabled = value;
					if (this is MonoBehaviour) {
						Engine.refresh((MonoBehaviour)this);
					}
				}
			}
		}
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction {
		internal float seconds;
		public WaitForSeconds(float _seconds) { seconds = _seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal Stack<IEnumerator> routines = new Stack<IEnumerator>();
		internal bool done;
		internal int resumeFrame;
		internal float resumeTime;
		internal Coroutine waitingFor;
	}

	public class MonoBehaviour : Behaviour {
		[NonSerialized] internal bool awoken;
		[NonSerialized] internal bool started;
		[NonSerialized] internal bool live;

		public Coroutine StartCoroutine(IEnumerator _routine) { return Engine.startCoroutine(this, _routine); }

		public void StopAllCoroutines() { Engine.stopCoroutines(this); }

		public void StopCoroutine(Coroutine _routine) {
			if (_routine != null) {
				_routine.done = true;
			}
		}

		public void Invoke(string _methodName, float _time) { Engine.invoke(this, _methodName, _time); }

		public void CancelInvoke() { Engine.cancelInvoke(this, null); }

		public void CancelInvoke(string _methodName) { Engine.cancelInvoke(this, _methodName); }

		public bool IsInvoking(string _methodName) { return Engine.isInvoking(this, _methodName); }

		public static void print(object _message) { Debug.Log(_message); }
	}

	public class Transform : Component, IEnumerable {
		[NonSerialized] private Transform parentTransform;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		[NonSerialized] internal Vector3 m_LocalPosition = Vector3.zero;
		[NonSerialized] internal Quaternion m_LocalRotation = Quaternion.identity;
		[NonSerialized] internal Vector3 m_LocalScale = Vector3.one;

		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Quaternion localRotation { get { return m_LocalRotation; } set { m_LocalRotation = value; } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

		public Vector3 position {
			get { return parentTransform == null ? m_LocalPosition : parentTransform.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = parentTransform == null ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? m_LocalRotation : parentTransform.rotation * m_LocalRotation; }
			set { m_LocalRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 lossyScale { get { return parentTransform == null ? m_LocalScale : Vector3.Scale(parentTransform.lossyScale, m_LocalScale); } }

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public Vector3 right { get { return rotation * Vector3.right; } }

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int _index) { return children[_index]; }

		/// <summary>Finds a child by name or by a path of names.</summary>
		public Transform Find(string _path) {
			Transform current = this;
			foreach (string part in _path.Split('/')) {
				Transform next = null;
				foreach (Transform child in current.children) {
					if (child.name == part) {
						next = child;
						break;
					}
				}
				if (next == null) {
					return null;
				}
				current = next;
			}
			return current;
		}

		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }

		/// <summary>Setting the parent keeps the world position, rotation and scale.</summary>
		public Transform parent { get { return parentTransform; } set { SetParent(value, true); } }

		/// <summary>
		/// Unlike Unity, which refuses to parent a transform to itself or to one of its own
		/// descendants, this stub does no such check.
		/// </summary>
		public void SetParent(Transform _parent, bool _worldPositionStays = true) {
			if (ReferenceEquals(_parent, parentTransform)) {
				return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
			}
			parentTransform = _parent;
			if (_parent != null) {
				_parent.children.Add(this);
			}
			if (_worldPositionStays) {
				rotation = worldRotation;
				position = worldPosition;
				Vector3 parentScale = _parent == null ? Vector3.one : _parent.lossyScale;
				m_LocalScale = new Vector3(divide(worldScale.x, parentScale.x), divide(worldScale.y, parentScale.y), divide(worldScale.z, parentScale.z));
			}
			if (!isAsset && gameObject != null) {
				Engine.refresh(gameObject);
			}
		}

		internal void detach() {
			if (parentTransform != null) {
				parentTransform.children.Remove(this);
				parentTransform = null;
			}
		}

		private static float divide(float _a, float _b) { return _b == 0f ? _a : _a / _b; }

		public Vector3 TransformPoint(Vector3 _point) { return position + rotation * Vector3.Scale(lossyScale, _point); }

		public Vector3 InverseTransformPoint(Vector3 _point) {
			Vector3 s = lossyScale;
			Vector3 local = Quaternion.Inverse(rotation) * (_point - position);
			return new Vector3(divide(local.x, s.x), divide(local.y, s.y), divide(local.z, s.z));
		}

		public Vector3 TransformDirection(Vector3 _direction) { return rotation * _direction; }

		public Vector3 InverseTransformDirection(Vector3 _direction) { return Quaternion.Inverse(rotation) * _direction; }

		public void Rotate(Vector3 _eulerAngles) { m_LocalRotation = m_LocalRotation * Quaternion.Euler(_eulerAngles); }

		public void Rotate(float _x, float _y, float _z) { Rotate(new Vector3(_x, _y, _z)); }

		public void Rotate(Vector3 _axis, float _angle) { m_LocalRotation = m_LocalRotation * Quaternion.AngleAxis(_angle, _axis); }

		public void Translate(Vector3 _translation) { position += rotation * _translation; }
	}
}
