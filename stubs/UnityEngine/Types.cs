// Stand-in for the Unity engine, not the engine: its values, time, prefs and the components the
// scripts use, each doing plain work with no physics, rendering, sound or input device behind it.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {
	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero => new Vector2(0, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public Vector3 normalized {
			get {
				float length = Distance(this, zero);
				return length > 0 ? this / length : zero;
			}
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator / (Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Turn (float degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		/// <summary>
		/// Turns z degrees about z, then x about x, then y about y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) => Turn(y, 0, 1, 0) * Turn(x, 1, 0, 0) * Turn(z, 0, 0, 1);

		public static Quaternion Inverse (Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public Vector3 eulerAngles {
			get {
				float Degrees (double r) => (float)((r * 180 / Math.PI + 360) % 360);
				return new Vector3(Degrees(Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1))),
					Degrees(Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
					Degrees(Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));
			}
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static int Clamp (int value, int min, int max) => Math.Clamp(value, min, max);
		public static float Abs (float f) => Math.Abs(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		public static int Range (int min, int max) => random.Next(min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime;
		public static int frameCount;
		internal static float time;
	}

	public class WaitForSeconds {
		internal readonly float until;

		public WaitForSeconds (float seconds) {
			until = Time.time + seconds;
		}
	}

	public static class Debug {
		public static void Log (object message) => Console.WriteLine(message);
		public static void LogWarning (object message) => Console.WriteLine("Warning: " + message);
	}

	/// <summary>
	/// Kept in memory for the whole run.
	/// </summary>
	public static class PlayerPrefs {
		public static bool HasKey (string key) => Engine.Prefs.ContainsKey(key);
		public static int GetInt (string key) => Engine.Prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => Engine.Prefs[key] = value;
		public static void DeleteAll () => Engine.Prefs.Clear();
	}

	public static class Application {
		/// <summary>
		/// The scene is loaded before the next frame.
		/// </summary>
		public static void LoadLevel (string name) => Engine.pending = name;
		public static void OpenURL (string url) => Console.WriteLine("Open URL " + url);
	}

	public static class Resources {
		/// <summary>
		/// The art is not here: a blank template named after the path.
		/// </summary>
		public static Object Load (string path) => Engine.Template(new GameObject(path));
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public bool isPlaying { get; private set; }

		/// <summary>
		/// isPlaying stays true until Stop is called. In Unity it turns false when the clip ends.
		/// </summary>
		public void Play () => isPlaying = true;
		public void Stop () => isPlaying = false;
	}

	public class Rigidbody : Component {
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 angularVelocity;

		/// <summary>
		/// The value is added straight to velocity, with no mass, force mode or time step, and
		/// nothing moves the body afterwards. In Unity the physics step applies the force.
		/// </summary>
		public void AddForce (float x, float y, float z) => velocity += new Vector3(x, y, z);
		public void AddTorque (float x, float y, float z) => angularVelocity += new Vector3(x, y, z);
	}

	public class Collider : Component {
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class AnimationState {
		public string name;
		public float speed = 1;
	}

	public class Animation : Behaviour, IEnumerable {
		public List<AnimationState> states = new List<AnimationState>();
		public string clip;

		public void CrossFade (string animation, float fadeLength) {
			if (states.Exists(s => s.name == animation)) clip = animation;
		}

		public IEnumerator GetEnumerator () => states.GetEnumerator();
	}

	public class GUITexture : Behaviour {
		public Color color;
	}

	public class Sprite : Object {
	}

	public class HeaderAttribute : Attribute {
		public readonly string header;

		public HeaderAttribute (string header) {
			this.header = header;
		}
	}
}
