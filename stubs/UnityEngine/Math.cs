// Stand-in for the Unity engine's math types (no engine here): vectors, quaternions, colours, bounds, curves, random.
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = (float)Math.PI;
		public const float Deg2Rad = PI / 180f;
		public const float Rad2Deg = 180f / PI;
		public const float Epsilon = float.Epsilon;

		public static float Abs(float _f) { return Math.Abs(_f); }
		public static int Abs(int _i) { return Math.Abs(_i); }
		public static float Min(float _a, float _b) { return _a < _b ? _a : _b; }
		public static int Min(int _a, int _b) { return _a < _b ? _a : _b; }
		public static float Max(float _a, float _b) { return _a > _b ? _a : _b; }
		public static int Max(int _a, int _b) { return _a > _b ? _a : _b; }
		public static float Clamp(float _v, float _min, float _max) { return _v < _min ? _min : (_v > _max ? _max : _v); }
		public static int Clamp(int _v, int _min, int _max) { return _v < _min ? _min : (_v > _max ? _max : _v); }
		public static float Clamp01(float _v) { return Clamp(_v, 0f, 1f); }
		public static float Lerp(float _a, float _b, float _t) { return _a + (_b - _a) * Clamp01(_t); }
		public static float LerpUnclamped(float _a, float _b, float _t) { return _a + (_b - _a) * _t; }
		public static int RoundToInt(float _f) { return (int)Math.Round(_f, MidpointRounding.ToEven); }
		public static int FloorToInt(float _f) { return (int)Math.Floor(_f); }
		public static int CeilToInt(float _f) { return (int)Math.Ceiling(_f); }
		public static float Sqrt(float _f) { return (float)Math.Sqrt(_f); }
		public static float Sin(float _f) { return (float)Math.Sin(_f); }
		public static float Cos(float _f) { return (float)Math.Cos(_f); }
		public static float Pow(float _f, float _p) { return (float)Math.Pow(_f, _p); }
		public static float Sign(float _f) { return _f >= 0f ? 1f : -1f; }
		/// <summary>
		/// Unlike Unity, whose tolerance is about a millionth of the larger operand and shrinks to
		/// near zero for tiny values, this stub allows 1e-5 times at least 1, so 0 and 0.000009
		/// count as equal here but not in Unity.
		/// </summary>
		public static bool Approximately(float _a, float _b) { return Math.Abs(_a - _b) < 1e-5f * Math.Max(1f, Math.Max(Math.Abs(_a), Math.Abs(_b))); }
		public static float DeltaAngle(float _current, float _target) { float d = (_target - _current) % 360f; if (d > 180f) { d -= 360f; } else if (d < -180f) { d += 360f; } return d; }
		/// <summary>
		/// C# % keeps the sign of _t, so negative input differs from Unity, which wraps _t into [0,
		/// 2 * _length) first: PingPong(-1, 2) gives -1 here but 1 in Unity.
		/// </summary>
		public static float PingPong(float _t, float _length) { _t = _t % (_length * 2f); return _length - Math.Abs(_t - _length); }
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float _x, float _y) { x = _x; y = _y; }
		public static Vector2 zero { get { return new Vector2(0f, 0f); } }
		public static Vector2 one { get { return new Vector2(1f, 1f); } }
		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator *(Vector2 _a, float _f) { return new Vector2(_a.x * _f, _a.y * _f); }
		/// <summary>
		/// Unlike Unity, which treats vectors closer than a squared distance of 1e-10 as equal,
		/// this stub compares both components exactly.
		/// </summary>
		public static bool operator ==(Vector2 _a, Vector2 _b) { return _a.x == _b.x && _a.y == _b.y; }
		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }
		public override bool Equals(object _o) { return _o is Vector2 && this == (Vector2)_o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1})", x, y); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float _x, float _y, float _z) { x = _x; y = _y; z = _z; }
		public Vector3(float _x, float _y) { x = _x; y = _y; z = 0f; }
		public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
		public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3(0f, -1f, 0f); } }
		public static Vector3 right { get { return new Vector3(1f, 0f, 0f); } }
		public static Vector3 left { get { return new Vector3(-1f, 0f, 0f); } }
		public static Vector3 forward { get { return new Vector3(0f, 0f, 1f); } }
		public static Vector3 back { get { return new Vector3(0f, 0f, -1f); } }
		public float magnitude { get { return Mathf.Sqrt(x * x + y * y + z * z); } }
		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator -(Vector3 _a) { return new Vector3(-_a.x, -_a.y, -_a.z); }
		public static Vector3 operator *(Vector3 _a, float _f) { return new Vector3(_a.x * _f, _a.y * _f, _a.z * _f); }
		public static Vector3 operator *(float _f, Vector3 _a) { return _a * _f; }
		public static Vector3 operator /(Vector3 _a, float _f) { return new Vector3(_a.x / _f, _a.y / _f, _a.z / _f); }
		/// <summary>
		/// This stub's tolerance of 1e-9 on the squared distance is looser than Unity's 1e-10.
		/// </summary>
		public static bool operator ==(Vector3 _a, Vector3 _b) { return (_a - _b).sqrMagnitude < 1e-9f; }
		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }
		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0f); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }
		public static float Distance(Vector3 _a, Vector3 _b) { return (_a - _b).magnitude; }
		public static float Dot(Vector3 _a, Vector3 _b) { return _a.x * _b.x + _a.y * _b.y + _a.z * _b.z; }
		public static Vector3 Cross(Vector3 _a, Vector3 _b) { return new Vector3(_a.y * _b.z - _a.z * _b.y, _a.z * _b.x - _a.x * _b.z, _a.x * _b.y - _a.y * _b.x); }
		public static Vector3 Scale(Vector3 _a, Vector3 _b) { return new Vector3(_a.x * _b.x, _a.y * _b.y, _a.z * _b.z); }
		public static Vector3 Lerp(Vector3 _a, Vector3 _b, float _t) { return LerpUnclamped(_a, _b, Mathf.Clamp01(_t)); }
		public static Vector3 LerpUnclamped(Vector3 _a, Vector3 _b, float _t) { return _a + (_b - _a) * _t; }
		public static Vector3 Min(Vector3 _a, Vector3 _b) { return new Vector3(Mathf.Min(_a.x, _b.x), Mathf.Min(_a.y, _b.y), Mathf.Min(_a.z, _b.z)); }
		public static Vector3 Max(Vector3 _a, Vector3 _b) { return new Vector3(Mathf.Max(_a.x, _b.x), Mathf.Max(_a.y, _b.y), Mathf.Max(_a.z, _b.z)); }
		public override bool Equals(object _o) { return _o is Vector3 && this == (Vector3)_o; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() << 2 ^ z.GetHashCode() >> 2; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector4 {
		public float x, y, z, w;
		public Vector4(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Quaternion {
		public float x, y, z, w;
		public Quaternion(float _x, float _y, float _z, float _w) { x = _x; y = _y; z = _z; w = _w; }
		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion operator *(Quaternion _a, Quaternion _b) {
			return new Quaternion(
				_a.w * _b.x + _a.x * _b.w + _a.y * _b.z - _a.z * _b.y,
				_a.w * _b.y + _a.y * _b.w + _a.z * _b.x - _a.x * _b.z,
				_a.w * _b.z + _a.z * _b.w + _a.x * _b.y - _a.y * _b.x,
				_a.w * _b.w - _a.x * _b.x - _a.y * _b.y - _a.z * _b.z);
		}

		public static Vector3 operator *(Quaternion _q, Vector3 _v) {
			Vector3 u = new Vector3(_q.x, _q.y, _q.z);
			Vector3 t = Vector3.Cross(u, _v) * 2f;
			return _v + t * _q.w + Vector3.Cross(u, t);
		}

		public static Quaternion AngleAxis(float _angle, Vector3 _axis) {
			Vector3 n = _axis.normalized;
			float half = _angle * Mathf.Deg2Rad * 0.5f;
			float s = Mathf.Sin(half);
			return new Quaternion(n.x * s, n.y * s, n.z * s, Mathf.Cos(half));
		}

		/// <summary>Unity order: z, then x, then y.</summary>
		public static Quaternion Euler(float _x, float _y, float _z) {
			return AngleAxis(_y, Vector3.up) * AngleAxis(_x, Vector3.right) * AngleAxis(_z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 _e) { return Euler(_e.x, _e.y, _e.z); }

		public static Quaternion Inverse(Quaternion _q) { return new Quaternion(-_q.x, -_q.y, -_q.z, _q.w); }

		public static Quaternion LookRotation(Vector3 _forward) { return LookRotation(_forward, Vector3.up); }

		/// <summary>
		/// For a zero forward vector, Unity logs a warning and returns identity. This stub runs
		/// through to the last branch instead: with f, r and u all zero, s = 2, so it returns (0,
		/// 0, 0.5, 0).
		/// </summary>
		public static Quaternion LookRotation(Vector3 _forward, Vector3 _up) {
			Vector3 f = _forward.normalized;
			Vector3 r = Vector3.Cross(_up, f);
			if (r.sqrMagnitude < 1e-8f) {
				r = Vector3.Cross(Mathf.Abs(f.x) < 0.9f ? Vector3.right : Vector3.forward, f);
				r = Vector3.Cross(r, f);
			}
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			float trace = r.x + u.y + f.z;
			Quaternion q;
			if (trace > 0f) {
				float s = Mathf.Sqrt(trace + 1f) * 2f;
				q = new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			} else if (r.x > u.y && r.x > f.z) {
				float s = Mathf.Sqrt(1f + r.x - u.y - f.z) * 2f;
				q = new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			} else if (u.y > f.z) {
				float s = Mathf.Sqrt(1f + u.y - r.x - f.z) * 2f;
				q = new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			} else {
				float s = Mathf.Sqrt(1f + f.z - r.x - u.y) * 2f;
				q = new Quaternion((f.x + r.z) / s, (f.y + u.z) / s, 0.25f * s, (r.y - u.x) / s);
			}
			return q;
		}

		public Vector3 eulerAngles {
			get {
				float sinX = 2f * (w * x - y * z);
				float ex = Mathf.Abs(sinX) >= 1f ? 90f * Mathf.Sign(sinX) : (float)Math.Asin(sinX) * Mathf.Rad2Deg;
				float ey = (float)Math.Atan2(2f * (w * y + x * z), 1f - 2f * (x * x + y * y)) * Mathf.Rad2Deg;
				float ez = (float)Math.Atan2(2f * (w * z + x * y), 1f - 2f * (x * x + z * z)) * Mathf.Rad2Deg;
				return new Vector3(wrap(ex), wrap(ey), wrap(ez));
			}
		}

		private static float wrap(float _a) {
			_a %= 360f;
			if (_a < 0f) {
				_a += 360f;
			}
			return _a >= 359.9995f ? 0f : _a;
		}

		/// <summary>
		/// Unity returns 0 when the absolute dot product is within 1e-6 of 1. This stub has no such
		/// cutoff, so nearly equal rotations give a small nonzero angle.
		/// </summary>
		public static float Angle(Quaternion _a, Quaternion _b) {
			float d = Mathf.Min(Mathf.Abs(_a.x * _b.x + _a.y * _b.y + _a.z * _b.z + _a.w * _b.w), 1f);
			return (float)Math.Acos(d) * 2f * Mathf.Rad2Deg;
		}

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1}, {3:F1})", x, y, z, w); }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float _r, float _g, float _b, float _a = 1f) { r = _r; g = _g; b = _b; a = _a; }
		public static Color white { get { return new Color(1f, 1f, 1f); } }
		public static Color black { get { return new Color(0f, 0f, 0f); } }
		public static Color red { get { return new Color(1f, 0f, 0f); } }
		public static Color clear { get { return new Color(0f, 0f, 0f, 0f); } }
		public static Color Lerp(Color _a, Color _b, float _t) {
			_t = Mathf.Clamp01(_t);
			return new Color(_a.r + (_b.r - _a.r) * _t, _a.g + (_b.g - _a.g) * _t, _a.b + (_b.b - _a.b) * _t, _a.a + (_b.a - _a.a) * _t);
		}
		/// <summary>
		/// Unlike Unity, which compares colours with the same small tolerance as its vectors, this
		/// stub compares the four channels exactly.
		/// </summary>
		public static bool operator ==(Color _a, Color _b) { return _a.r == _b.r && _a.g == _b.g && _a.b == _b.b && _a.a == _b.a; }
		public static bool operator !=(Color _a, Color _b) { return !(_a == _b); }
		public static implicit operator Color(Color32 _c) { return new Color(_c.r / 255f, _c.g / 255f, _c.b / 255f, _c.a / 255f); }
		public override bool Equals(object _o) { return _o is Color && this == (Color)_o; }
		public override int GetHashCode() { return r.GetHashCode() ^ g.GetHashCode() ^ b.GetHashCode() ^ a.GetHashCode(); }
		public override string ToString() { return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32 {
		public byte r, g, b, a;
		public Color32(byte _r, byte _g, byte _b, byte _a) { r = _r; g = _g; b = _b; a = _a; }
		public static implicit operator Color32(Color _c) {
			return new Color32(toByte(_c.r), toByte(_c.g), toByte(_c.b), toByte(_c.a));
		}
		private static byte toByte(float _f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(_f) * 255f); }
		public override string ToString() { return string.Format("RGBA({0}, {1}, {2}, {3})", r, g, b, a); }
	}

	public struct Bounds {
		public Vector3 center;
		public Vector3 size;
		public Bounds(Vector3 _center, Vector3 _size) { center = _center; size = _size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		public void Encapsulate(Vector3 _point) { SetMinMax(Vector3.Min(min, _point), Vector3.Max(max, _point)); }
		public void Encapsulate(Bounds _b) { Encapsulate(_b.min); Encapsulate(_b.max); }
		public void SetMinMax(Vector3 _min, Vector3 _max) { size = _max - _min; center = _min + size * 0.5f; }
	}

	public struct Keyframe {
		public float time, value, inTangent, outTangent;
		public Keyframe(float _time, float _value) : this(_time, _value, 0f, 0f) { }
		public Keyframe(float _time, float _value, float _in, float _out) { time = _time; value = _value; inTangent = _in; outTangent = _out; }
	}

	[Serializable]
	public class AnimationCurve {
		public Keyframe[] keys;

		public AnimationCurve(params Keyframe[] _keys) { keys = _keys ?? new Keyframe[0]; }

		/// <summary>Cubic Hermite between keys, clamped outside the first and last key.</summary>
		public float Evaluate(float _t) {
			if (keys.Length == 0) {
				return 0f;
			}
			if (_t <= keys[0].time) {
				return keys[0].value;
			}
			for (int i = 1; i < keys.Length; i++) {
				Keyframe k0 = keys[i - 1];
				Keyframe k1 = keys[i];
				if (_t <= k1.time) {
					float dt = k1.time - k0.time;
					float s = dt > 0f ? (_t - k0.time) / dt : 1f;
					float s2 = s * s, s3 = s2 * s;
					return (2f * s3 - 3f * s2 + 1f) * k0.value + (s3 - 2f * s2 + s) * dt * k0.outTangent
						+ (-2f * s3 + 3f * s2) * k1.value + (s3 - s2) * dt * k1.inTangent;
				}
			}
			return keys[keys.Length - 1].value;
		}
	}

	public static class Random {
		private static System.Random generator = new System.Random();

		/// <summary>
		/// This stub is built on System.Random, so a given seed yields a different sequence from
		/// Unity's generator.
		/// </summary>
		public static void InitState(int _seed) { generator = new System.Random(_seed); }

		public static int Range(int _min, int _max) { return _min >= _max ? _min : generator.Next(_min, _max); }

		public static float Range(float _min, float _max) { return _min + (_max - _min) * value; }

		/// <summary>0..1, both ends included.</summary>
		public static float value { get { return (float)(generator.Next(0, int.MaxValue) / (double)(int.MaxValue - 1)); } }

		public static Vector3 onUnitSphere {
			get {
				Vector3 v;
				do {
					v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f));
				} while (v.sqrMagnitude > 1f || v.sqrMagnitude < 1e-4f);
				return v.normalized;
			}
		}

		public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Pow(value, 1.0 / 3.0); } }
	}
}
