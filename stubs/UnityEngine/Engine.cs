// Stand-in for the Unity engine's player loop (no engine here): messages by name, coroutines, invokes,
// destruction at the end of the frame, cloning, and the host's calls to run it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine {
	/// <summary>For the host only (tests and the example): runs the engine stand-in.</summary>
	public static class Host {
		public static string ResourcesPath {
			get { return Resources.root; }
			set {
				Resources.root = value;
				Resources.clearCache();
			}
		}

		public static string DataPath { get { return Application.persistentDataPath; } set { Application.persistentDataPath = value; } }

		/// <summary>Runs one frame: Start, Update, invokes, coroutines, visibility, then the destruction queue.</summary>
		public static void Frame(float _deltaTime = 1f / 60f) { Engine.frame(_deltaTime); }

		public static void Frames(int _count, float _deltaTime = 1f / 60f) {
			for (int i = 0; i < _count; i++) {
				Engine.frame(_deltaTime);
			}
		}

		/// <summary>Runs frames until the given seconds have passed on the engine clock.</summary>
		public static void RunFor(float _seconds, float _deltaTime = 1f / 60f) {
			float end = Time.time + _seconds - _deltaTime * 0.5f;
			do {
				Engine.frame(_deltaTime);
			} while (Time.time < end);
		}

		/// <summary>A fresh start: destroys the scene (with its messages), resets time, random, input and the log.</summary>
		public static void Reset(int _seed = 0) {
			foreach (GameObject go in Engine.sceneObjects.ToArray()) {
				if (go.transform.parent == null) {
					Engine.destroyNow(go);
				}
			}
			Engine.sceneObjects.Clear();
			Engine.behaviours.Clear();
			Engine.coroutines.Clear();
			Engine.invokes.Clear();
			Engine.pendingDestroys.Clear();
			Time.time = 0f;
			Time.deltaTime = 0f;
			Time.frameCount = 0;
			Random.InitState(_seed);
			Input.keysUp.Clear();
			Resources.clearCache();
			PlayerPrefs.reload();
			Debug.messages.Clear();
		}

		public static void Seed(int _seed) { Random.InitState(_seed); }

		/// <summary>The key reads as released during the next frame.</summary>
		public static void SetKeyUp(KeyCode _key) { Input.keysUp.Add(_key); }
	}

	internal static class Engine {
		internal static readonly List<GameObject> sceneObjects = new List<GameObject>();
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<PendingInvoke> invokes = new List<PendingInvoke>();
		internal static readonly List<KeyValuePair<Object, float>> pendingDestroys = new List<KeyValuePair<Object, float>>();
		private static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();

		internal class PendingInvoke {
			internal MonoBehaviour owner;
			internal string method;
			internal float time;
		}

		internal static void frame(float _deltaTime) {
			Time.frameCount++;
			Time.deltaTime = _deltaTime;
			Time.time += _deltaTime;
			MonoBehaviour[] snapshot = behaviours.ToArray();
			foreach (MonoBehaviour b in snapshot) {
				if (b.live && !b.started) {
					b.started = true;
					call(b, "Start");
				}
			}
			foreach (MonoBehaviour b in snapshot) {
				if (b.live && b.started) {
					call(b, "Update");
				}
			}
			foreach (PendingInvoke i in invokes.ToArray()) {
				if (i.time <= Time.time && invokes.Remove(i)) {
					call(i.owner, i.method);
				}
			}
			foreach (Coroutine c in coroutines.ToArray()) {
				if (!c.done && readyToResume(c)) {
					step(c);
				}
			}
			foreach (GameObject go in sceneObjects.ToArray()) {
				// Only the first Renderer on each object is checked, and only against the main
				// camera. Unity sends OnBecameInvisible for each renderer and counts every camera.
				Renderer r = go.destroyed ? null : go.GetComponent<Renderer>();
				if (r != null) {
					bool visible = r.isVisible;
					if (r.wasVisible && !visible) {
						sendMessage(go, "OnBecameInvisible", null, false);
					}
					r.wasVisible = visible;
				}
			}
			Input.keysUp.Clear();
			foreach (KeyValuePair<Object, float> pending in pendingDestroys.ToArray()) {
				if (pending.Value <= Time.time) {
					pendingDestroys.Remove(pending);
					destroyNow(pending.Key);
				}
			}
		}

		private static bool readyToResume(Coroutine _c) {
			if (_c.waitingFor != null) {
				return _c.waitingFor.done;
			}
			return Time.frameCount >= _c.resumeFrame && Time.time >= _c.resumeTime;
		}

		// ---- messages ----

		private static MethodInfo findMethod(Type _type, string _name, bool _withArgument) {
			string key = _type.FullName + ":" + _name + ":" + _withArgument;
			MethodInfo found;
			if (methodCache.TryGetValue(key, out found)) {
				return found;
			}
			for (Type t = _type; t != null && t != typeof(MonoBehaviour); t = t.BaseType) {
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					int count = m.GetParameters().Length;
					if (m.Name == _name && (count == 0 || (_withArgument && count == 1))) {
						found = m;
						break;
					}
				}
				if (found != null) {
					break;
				}
			}
			methodCache[key] = found;
			return found;
		}

		/// <summary>Calls a message; like the engine, an exception is logged and the loop goes on.</summary>
		internal static void call(MonoBehaviour _target, string _name, object _argument = null, bool _withArgument = false) {
			MethodInfo method = findMethod(_target.GetType(), _name, _withArgument);
			if (method == null) {
				return;
			}
			try {
				object[] args = method.GetParameters().Length == 1 ? new object[] { _argument } : null;
				object result = method.Invoke(_target, args);
				if (result is IEnumerator) {
					_target.StartCoroutine((IEnumerator)result);
				}
			} catch (TargetInvocationException e) {
				Debug.LogException(e.InnerException);
			}
		}

		internal static void sendMessage(GameObject _target, string _name, object _argument, bool _withArgument) {
			foreach (Component c in _target.components.ToArray()) {
				if (c is MonoBehaviour && !c.destroyed) {
					call((MonoBehaviour)c, _name, _argument, _withArgument);
				}
			}
		}

		// ---- life cycle ----

		internal static void added(Component _component) {
			MonoBehaviour b = _component as MonoBehaviour;
			if (b != null && !_component.isAsset) {
				behaviours.Add(b);
				refresh(b);
			}
		}

		/// <summary>Brings the object and everything below it in line with its active state: Awake, OnEnable, OnDisable.</summary>
		internal static void refresh(GameObject _go) {
			if (_go.isAsset || _go.destroyed) {
				return;
			}
			foreach (Component c in _go.components.ToArray()) {
				if (c is MonoBehaviour) {
					refresh((MonoBehaviour)c);
				}
			}
			foreach (Transform child in _go.transform.children.ToArray()) {
				refresh(child.gameObject);
			}
		}

		internal static void refresh(MonoBehaviour _b) {
			if (_b.destroyed || _b.isAsset) {
				return;
			}
			if (_b.gameObject.activeInHierarchy && !_b.awoken) {
				_b.awoken = true;
				call(_b, "Awake");
			}
			bool shouldLive = !_b.destroyed && _b.awoken && _b.enabled && _b.gameObject.activeInHierarchy;
			if (shouldLive != _b.live) {
				_b.live = shouldLive;
				call(_b, shouldLive ? "OnEnable" : "OnDisable");
			}
			if (!_b.destroyed && !_b.gameObject.activeInHierarchy) {
				stopCoroutines(_b);
				cancelInvoke(_b, null);
			}
		}

		internal static void scheduleDestroy(Object _obj, float _delay) {
			if ((object)_obj != null && !_obj.destroyed) {
				pendingDestroys.Add(new KeyValuePair<Object, float>(_obj, Time.time + _delay));
			}
		}

		internal static void destroyNow(Object _obj) {
			if ((object)_obj == null || _obj.destroyed) {
				return;
			}
			GameObject go = _obj as GameObject;
			if (go != null) {
				List<GameObject> all = new List<GameObject>();
				gather(go, all);
				foreach (GameObject g in all) {
					foreach (Component c in g.components.ToArray()) {
						disable(c);
					}
				}
				foreach (GameObject g in all) {
					foreach (Component c in g.components.ToArray()) {
						finish(c);
					}
					g.destroyed = true;
					sceneObjects.Remove(g);
				}
				go.transform.detach();
			} else if (!(_obj is Transform)) {
				Component c = _obj as Component;
				if (c != null) {
					disable(c);
					finish(c);
					c.gameObject.components.Remove(c);
				} else {
					_obj.destroyed = true;
				}
			}
		}

		private static void gather(GameObject _go, List<GameObject> _all) {
			_all.Add(_go);
			foreach (Transform child in _go.transform.children.ToArray()) {
				gather(child.gameObject, _all);
			}
		}

		private static void disable(Component _c) {
			MonoBehaviour b = _c as MonoBehaviour;
			if (b != null && b.live && !b.destroyed) {
				b.live = false;
				call(b, "OnDisable");
			}
		}

		private static void finish(Component _c) {
			if (_c.destroyed) {
				return;
			}
			MonoBehaviour b = _c as MonoBehaviour;
			if (b != null) {
				if (b.awoken) {
					call(b, "OnDestroy");
				}
				stopCoroutines(b);
				cancelInvoke(b, null);
				behaviours.Remove(b);
			}
			_c.destroyed = true;
		}

		// ---- coroutines and invokes ----

		internal static Coroutine startCoroutine(MonoBehaviour _owner, IEnumerator _routine) {
			Coroutine c = new Coroutine();
			c.owner = _owner;
			c.routines.Push(_routine);
			// On an inactive or destroyed owner this returns an already finished Coroutine without
			// a word; Unity does not start it either, but logs an error.
			if (!_owner.gameObject.activeInHierarchy || _owner.destroyed) {
				c.done = true;
				return c;
			}
			coroutines.Add(c);
			step(c);
			return c;
		}

		private static void step(Coroutine _c) {
			_c.waitingFor = null;
			while (!_c.done) {
				IEnumerator top = _c.routines.Peek();
				bool more;
				try {
					more = top.MoveNext();
				} catch (Exception e) {
					Debug.LogException(e);
					_c.done = true;
					break;
				}
				if (_c.done) {
					break;
				}
				if (!more) {
					_c.routines.Pop();
					if (_c.routines.Count == 0) {
						_c.done = true;
					}
					continue;
				}
				object current = top.Current;
				if (current is IEnumerator) {
					_c.routines.Push((IEnumerator)current);
					continue;
				}
				_c.resumeFrame = Time.frameCount + 1;
				_c.resumeTime = current is WaitForSeconds ? Time.time + ((WaitForSeconds)current).seconds : 0f;
				_c.waitingFor = current as Coroutine;
				return;
			}
			coroutines.Remove(_c);
		}

		internal static void stopCoroutines(MonoBehaviour _owner) {
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.owner == (object)_owner) {
					c.done = true;
					coroutines.Remove(c);
				}
			}
		}

		internal static void invoke(MonoBehaviour _owner, string _method, float _time) {
			if (_owner.gameObject.activeInHierarchy) {
				invokes.Add(new PendingInvoke { owner = _owner, method = _method, time = Time.time + _time });
			}
		}

		internal static void cancelInvoke(MonoBehaviour _owner, string _method) {
			invokes.RemoveAll(i => i.owner == (object)_owner && (_method == null || i.method == _method));
		}

		internal static bool isInvoking(MonoBehaviour _owner, string _method) {
			return invokes.Exists(i => i.owner == (object)_owner && i.method == _method);
		}

		// ---- instantiation ----

		internal static Object instantiate(Object _original, Vector3? _position, Quaternion? _rotation) {
			if (_original == null) {
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = _original is Component ? ((Component)_original).gameObject : (GameObject)_original;
			Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			GameObject clone = cloneHierarchy(source, null, map);
			foreach (KeyValuePair<object, object> pair in map) {
				if (pair.Key is Component && !(pair.Key is Transform)) {
					copyFields(pair.Key, pair.Value, map);
				}
			}
			clone.name = source.name + "(Clone)";
			clone.transform.localPosition = _position ?? source.transform.position;
			clone.transform.localRotation = _rotation ?? source.transform.rotation;
			foreach (object o in map.Values) {
				if (o is MonoBehaviour) {
					behaviours.Add((MonoBehaviour)o);
				}
			}
			refresh(clone);
			return (Object)map[_original];
		}

		private static GameObject cloneHierarchy(GameObject _source, Transform _parent, Dictionary<object, object> _map) {
			GameObject clone = new GameObject(_source.name);
			clone.layer = _source.layer;
			clone.tag = _source.tag;
			clone.setActiveSilently(_source.activeSelf);
			_map[_source] = clone;
			_map[_source.transform] = clone.transform;
			if (_parent != null) {
				clone.transform.SetParent(_parent, false);
			}
			clone.transform.m_LocalPosition = _source.transform.m_LocalPosition;
			clone.transform.m_LocalRotation = _source.transform.m_LocalRotation;
			clone.transform.m_LocalScale = _source.transform.m_LocalScale;
			foreach (Component c in _source.components) {
				if (c is Transform || c.destroyed) {
					continue;
				}
				Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
				copy.gameObject = clone;
				clone.components.Add(copy);
				_map[c] = copy;
			}
			foreach (Transform child in _source.transform.children) {
				cloneHierarchy(child.gameObject, clone.transform, _map);
			}
			return clone;
		}

		/// <summary>The serialized fields: public ones and [SerializeField] ones, not static, readonly, [NonSerialized] or delegates.</summary>
		internal static IEnumerable<FieldInfo> serializedFields(Type _type) {
			for (Type t = _type; t != null && t != typeof(object); t = t.BaseType) {
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || typeof(Delegate).IsAssignableFrom(f.FieldType)) {
						continue;
					}
					if (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) {
						yield return f;
					}
				}
			}
		}

		private static void copyFields(object _source, object _target, Dictionary<object, object> _map) {
			foreach (FieldInfo f in serializedFields(_source.GetType())) {
				object value;
				if (copyValue(f.GetValue(_source), f.FieldType, _map, out value)) {
					f.SetValue(_target, value);
				}
			}
		}

		private static bool copyValue(object _value, Type _type, Dictionary<object, object> _map, out object _copy) {
			_copy = _value;
			// A null field stays null in the copy; Unity gives a null field of a [Serializable]
			// class type a new default instance.
			if (_value == null || _type.IsValueType || _value is string) {
				return true;
			}
			if (_value is Object) {
				object mapped;
				if (_map.TryGetValue(_value, out mapped)) {
					_copy = mapped;
				}
				return true;
			}
			if (_value is Array) {
				Array source = (Array)_value;
				Type element = _type.GetElementType() ?? _value.GetType().GetElementType();
				Array array = Array.CreateInstance(element, source.Length);
				for (int i = 0; i < source.Length; i++) {
					object item;
					copyValue(source.GetValue(i), element, _map, out item);
					array.SetValue(item, i);
				}
				_copy = array;
				return true;
			}
			if (_type.IsGenericType && _type.GetGenericTypeDefinition() == typeof(List<>)) {
				IList list = (IList)Activator.CreateInstance(_type);
				foreach (object item in (IList)_value) {
					object itemCopy;
					copyValue(item, _type.GetGenericArguments()[0], _map, out itemCopy);
					list.Add(itemCopy);
				}
				_copy = list;
				return true;
			}
			if (_value.GetType().IsDefined(typeof(SerializableAttribute), false)) {
				object instance = Activator.CreateInstance(_value.GetType(), true);
				copyFields(_value, instance, _map);
				_copy = instance;
				return true;
			}
			return false;
		}
	}
}
