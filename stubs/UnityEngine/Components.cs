// Stand-in for the Unity engine's built-in components and services (no engine here): physics and rendering
// are state only, time moves when the host runs a frame, player prefs are kept in a file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine {
	public enum ForceMode { Force, Impulse, VelocityChange, Acceleration }

	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

	public enum KeyCode { None, A, B, C, D, Space, Escape, Return }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	/// <summary>State only: forces change the velocities by their mode and the mass; nothing integrates.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public RigidbodyConstraints constraints;
		public Vector3 centerOfMass;

		private Vector3 change(Vector3 _force, ForceMode _mode) {
			switch (_mode) {
			case ForceMode.Force:
				return _force * Time.fixedDeltaTime / mass;
			case ForceMode.Acceleration:
				return _force * Time.fixedDeltaTime;
			case ForceMode.Impulse:
				return _force / mass;
			default:
				return _force;
			}
		}

		/// <summary>
		/// Here a force only changes the stored velocity at once, and nothing moves the body. In
		/// Unity the force is applied in the next physics step, which then moves it.
		/// </summary>
		public void AddForce(Vector3 _force, ForceMode _mode = ForceMode.Force) { velocity += change(_force, _mode); }

		public void AddRelativeForce(Vector3 _force, ForceMode _mode = ForceMode.Force) { AddForce(transform.rotation * _force, _mode); }

		public void AddTorque(Vector3 _torque, ForceMode _mode = ForceMode.Force) { angularVelocity += change(_torque, _mode); }

		public void AddRelativeTorque(Vector3 _torque, ForceMode _mode = ForceMode.Force) { AddTorque(transform.rotation * _torque, _mode); }

		/// <summary>Falls off linearly to zero at the radius; the upwards modifier lowers the centre for the direction.</summary>
		public void AddExplosionForce(float _force, Vector3 _position, float _radius, float _upwardsModifier = 0f, ForceMode _mode = ForceMode.Force) {
			Vector3 offset = transform.position - _position;
			float distance = offset.magnitude;
			if (_radius > 0f && distance > _radius) {
				return;
			}
			Vector3 direction = (transform.position - (_position - Vector3.up * _upwardsModifier)).normalized;
			float scale = _radius > 0f ? 1f - distance / _radius : 1f;
			AddForce(direction * (_force * scale), _mode);
		}
	}

	public class Joint : Component {
		public Rigidbody connectedBody;
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class MeshCollider : Collider {
		public Mesh sharedMesh;
	}

	public class Texture : Object {
		public int width;
		public int height;
	}

	public class Texture2D : Texture { }

	public class Material : Object {
		public Color color = Color.white;
		public Texture mainTexture;

		public Material() { }

		public Material(Material _source) {
			name = _source.name;
			color = _source.color;
			mainTexture = _source.mainTexture;
		}
	}

	public class Mesh : Object {
		[SerializeField] private Vector3[] m_Vertices = new Vector3[0];
		[SerializeField] private Vector2[] m_Uv = new Vector2[0];
		[SerializeField] private Color32[] m_Colors32 = new Color32[0];

		/// <summary>Arrays are copied in and out, as the engine does.</summary>
		public Vector3[] vertices { get { return (Vector3[])m_Vertices.Clone(); } set { m_Vertices = (Vector3[])value.Clone(); } }
		public Vector2[] uv { get { return (Vector2[])m_Uv.Clone(); } set { m_Uv = (Vector2[])value.Clone(); } }
		public Color32[] colors32 { get { return (Color32[])m_Colors32.Clone(); } set { m_Colors32 = (Color32[])value.Clone(); } }
		public int vertexCount { get { return Math.Max(m_Vertices.Length, m_Uv.Length); } }

		internal Mesh copy() {
			Mesh mesh = new Mesh();
			mesh.name = name + " Instance";
			mesh.m_Vertices = m_Vertices;
			mesh.m_Uv = m_Uv;
			mesh.m_Colors32 = m_Colors32;
			return mesh;
		}
	}

	public class MeshFilter : Component {
		[SerializeField] private Mesh m_Mesh;
		[NonSerialized] private bool ownsMesh;

		public Mesh sharedMesh { get { return m_Mesh; } set { m_Mesh = value; ownsMesh = false; } }

		/// <summary>The first read makes a copy of the shared mesh for this object.</summary>
		public Mesh mesh {
			get {
				if (!ownsMesh) {
					m_Mesh = m_Mesh == null ? new Mesh() : m_Mesh.copy();
					ownsMesh = true;
				}
				return m_Mesh;
			}
			set { m_Mesh = value; ownsMesh = true; }
		}
	}

	public class Renderer : Component {
		[SerializeField] private bool m_Enabled = true;
		[SerializeField] private Material m_Material;
		[NonSerialized] private bool ownsMaterial;
		[NonSerialized] internal bool wasVisible;

		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }

		public Material sharedMaterial { get { return m_Material; } set { m_Material = value; ownsMaterial = false; } }

		/// <summary>The first read makes a copy of the shared material for this renderer.</summary>
		public Material material {
			get {
				if (!ownsMaterial) {
					m_Material = m_Material == null ? new Material() : new Material(m_Material);
					ownsMaterial = true;
				}
				return m_Material;
			}
			set { m_Material = value; ownsMaterial = true; }
		}

		/// <summary>Whether its position lies in the main camera's view (always, without a camera).</summary>
		public bool isVisible {
			get {
				if (!m_Enabled || !gameObject.activeInHierarchy) {
					return false;
				}
				Camera camera = Camera.main;
				return camera == null || camera.sees(transform.position);
			}
		}
	}

	public class MeshRenderer : Renderer { }

	public class ParticleSystemRenderer : Renderer {
		public Mesh mesh;
	}

	/// <summary>State only: playing lasts its duration (or until stopped, when looping).</summary>
	public class ParticleSystem : Component {
		public float duration = 1f;
		public bool loop;
		public int maxParticles = 1000;
		public Color startColor = Color.white;
		[NonSerialized] private bool playing;
		[NonSerialized] private float startTime;

		public void Play() {
			playing = true;
			startTime = Time.time;
		}

		public void Stop() { playing = false; }

		public bool isPlaying { get { return playing && (loop || Time.time - startTime < duration); } }

		public bool IsAlive() { return isPlaying; }

		public float time {
			get { return isPlaying ? Time.time - startTime : 0f; }
			set { startTime = Time.time - value; }
		}
	}

	/// <summary>An orthographic view of its size at the screen's aspect, looking along its forward.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;
		/// <summary>
		/// Unity cameras start as perspective, with orthographic false. Here the default is true,
		/// and ViewportToWorldPoint and the visibility test always use the orthographic box,
		/// whatever this flag says.
		/// </summary>
		public bool orthographic = true;

		public static Camera main {
			get {
				Camera[] cameras = Object.FindObjectsOfType<Camera>();
				foreach (Camera c in cameras) {
					if (c.enabled && c.tag == "MainCamera") {
						return c;
					}
				}
				// With no enabled camera tagged MainCamera, this stub falls back to any enabled
				// camera, unlike Unity, which returns null.
				foreach (Camera c in cameras) {
					if (c.enabled) {
						return c;
					}
				}
				return null;
			}
		}

		public float aspect { get { return Screen.width / (float)Screen.height; } }

		public Vector3 ViewportToWorldPoint(Vector3 _viewport) {
			Vector3 local = new Vector3((_viewport.x - 0.5f) * 2f * orthographicSize * aspect, (_viewport.y - 0.5f) * 2f * orthographicSize, _viewport.z);
			return transform.position + transform.rotation * local;
		}

		internal bool sees(Vector3 _point) {
			Vector3 local = Quaternion.Inverse(transform.rotation) * (_point - transform.position);
			return local.z >= 0f && Mathf.Abs(local.x) <= orthographicSize * aspect && Mathf.Abs(local.y) <= orthographicSize;
		}
	}

	public class AnimationClip : Object {
		public float length;
	}

	public class TextAsset : Object {
		public string text;
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
		public static int frameCount { get; internal set; }
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Screen {
		public static int width = 1280;
		public static int height = 720;
	}

	public static class Input {
		internal static HashSet<KeyCode> keysUp = new HashSet<KeyCode>();

		public static bool GetKeyUp(KeyCode _key) { return keysUp.Contains(_key); }
	}

	public static class Debug {
		/// <summary>What was logged since the last reset, for the host.</summary>
		public static readonly List<string> messages = new List<string>();

		public static void Log(object _message) { write("", _message); }

		public static void LogWarning(object _message) { write("Warning: ", _message); }

		public static void LogError(object _message) { write("Error: ", _message); }

		public static void LogException(Exception _exception) { write("Exception: ", _exception); }

		private static void write(string _prefix, object _message) {
			string line = _prefix + _message;
			messages.Add(line);
			Console.WriteLine(line);
		}
	}

	public static class Application {
		private static string persistentPath = Path.Combine(Path.GetTempPath(), "unity-standin-data");

		public static string persistentDataPath {
			get { return persistentPath; }
			internal set {
				persistentPath = value;
				PlayerPrefs.reload();
			}
		}
	}

	/// <summary>Kept in PlayerPrefs.json in the persistent data path, written at every change.</summary>
	public static class PlayerPrefs {
		private static Dictionary<string, string> values;

		private static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		internal static void reload() { values = null; }

		private static Dictionary<string, string> all {
			get {
				if (values == null) {
					values = File.Exists(file) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file)) : new Dictionary<string, string>();
				}
				return values;
			}
		}

		public static int GetInt(string _key, int _default = 0) {
			string value;
			return all.TryGetValue(_key, out value) && value.StartsWith("i:") ? int.Parse(value.Substring(2)) : _default;
		}

		public static string GetString(string _key, string _default = "") {
			string value;
			return all.TryGetValue(_key, out value) && value.StartsWith("s:") ? value.Substring(2) : _default;
		}

		public static void SetInt(string _key, int _value) { set(_key, "i:" + _value); }

		public static void SetString(string _key, string _value) { set(_key, "s:" + _value); }

		public static bool HasKey(string _key) { return all.ContainsKey(_key); }

		public static void DeleteAll() {
			all.Clear();
			Save();
		}

		public static void Save() {
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(file, JsonSerializer.Serialize(all));
		}

		private static void set(string _key, string _value) {
			all[_key] = _value;
			Save();
		}
	}
}
