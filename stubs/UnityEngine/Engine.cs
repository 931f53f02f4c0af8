// Stand-in for the Unity engine, not the engine: objects, components, the messages the engine sends
// by name, the frame loop and coroutines. The example host builds the scenes and steps the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	/// <summary>
	/// The engine's own part: the scene's objects, how each scene is built, and one frame at a time.
	/// </summary>
	public static class Engine {
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		public static readonly List<GameObject> Objects = new List<GameObject>();
		public static readonly SortedDictionary<string, int> Prefs = new SortedDictionary<string, int>();
		internal static string pending;
		static readonly List<GameObject> doomed = new List<GameObject>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Destroys the scene's objects, builds the named one and runs the Awakes of its active objects.
		/// </summary>
		public static void LoadScene (string scene) {
			foreach (GameObject go in Objects.ToArray()) Kill(go);
			routines.Clear();
			doomed.Clear();
			pending = null;
			Scenes[scene]();
			// Awake goes through Send, which skips disabled scripts. Unity calls Awake even on a
			// disabled script of an active object.
			foreach (GameObject go in Objects.ToArray()) Send(go, "Awake");
		}

		/// <summary>
		/// One frame of dt seconds: a pending scene load, Start, Update, coroutines, then Destroy.
		/// </summary>
		public static void Frame (float dt) {
			if (pending != null) LoadScene(pending);
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.frameCount++;
			GameObject[] now = Objects.ToArray();
			foreach (GameObject go in now)
				foreach (Behaviour b in Scripts(go))
					if (!b.started) { b.started = true; Call(b, "Start", null); }
			foreach (GameObject go in now)
				foreach (Behaviour b in Scripts(go))
					if (b.started) Call(b, "Update", null);
			foreach (var r in routines.ToArray()) {
				if (r.owner.destroyed || !r.owner.gameObject.Active) routines.Remove(r);
				else if (r.routine.Current is WaitForSeconds w && Time.time < w.until) continue;
				else if (!r.routine.MoveNext()) routines.Remove(r);
			}
			foreach (GameObject go in doomed) Kill(go);
			doomed.Clear();
		}

		/// <summary>
		/// Sends a message to every enabled script of an active object, as physics or the engine would.
		/// </summary>
		public static void Send (GameObject go, string message, object arg = null) {
			foreach (Behaviour b in Scripts(go)) Call(b, message, arg);
		}

		/// <summary>
		/// Takes an object out of the scene to serve as a template (a prefab) for Instantiate.
		/// </summary>
		public static GameObject Template (GameObject go) {
			Objects.Remove(go);
			return go;
		}

		static IEnumerable<Behaviour> Scripts (GameObject go) {
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour b && b.enabled && go.Active) yield return b;
		}

		static void Call (Behaviour b, string message, object arg) {
			Type type = b.GetType();
			if (!methods.TryGetValue((type, message), out MethodInfo m))
				methods[(type, message)] = m = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(b, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Run (MonoBehaviour owner, IEnumerator routine) {
			if (routine.MoveNext()) routines.Add((owner, routine));
		}

		internal static void Destroy (Object obj) {
			// Only GameObjects are destroyed here, so Destroy on a component does nothing. Unity
			// removes that component.
			if (obj is GameObject go && !doomed.Contains(go)) doomed.Add(go);
		}

		static void Kill (GameObject go) {
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
			Objects.Remove(go);
		}
	}

	public class Object {
		string objectName;
		internal bool destroyed;

		public virtual string name { get => objectName; set => objectName = value; }

		// A destroyed object compares equal to null, as in the engine.
		static bool Dead (Object o) => o is null || o.destroyed;
		public static bool operator == (Object a, Object b) => Dead(a) ? Dead(b) : (object)a == b;
		public static bool operator != (Object a, Object b) => !(a == b);

		public static T Instantiate<T> (T original) where T : Object {
			// This casts the original to GameObject, so passing a component throws. Unity clones
			// that component's object.
			Transform t = (original as GameObject).transform;
			return Instantiate(original, t.position, t.rotation);
		}

		/// <summary>
		/// A copy named "NAME(Clone)" with its tag and its components' field values; its Awake runs at once.
		/// </summary>
		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object {
			GameObject source = original as GameObject;
			GameObject copy = new GameObject(source.name + "(Clone)") { tag = source.tag };
			copy.components.Clear();
			foreach (Component c in source.components) {
				// MemberwiseClone also copies the started flag, so a clone of a script that has
				// already run never gets Start. Unity runs Start on every new clone.
				Component k = (Component)c.MemberwiseClone();
				k.gameObject = copy;
				copy.components.Add(k);
				if (k is Transform t) {
					// Children are not copied. Unity clones the whole hierarchy.
					t.children = new List<Transform>();
					copy.transform = t;
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.Send(copy, "Awake");
			return (T)(Object)copy;
		}

		public static void Destroy (Object obj) {
			Engine.Destroy(obj);
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true;
		public string tag = "Untagged";

		public GameObject (string name) {
			this.name = name;
			AddComponent<Transform>();
			Engine.Objects.Add(this);
		}

		public Transform transform { get; internal set; }
		public bool activeSelf => active;
		internal bool Active => active && !destroyed && (transform.parent is null || transform.parent.gameObject.Active);

		public void SetActive (bool value) {
			// This only sets the flag. Unity also sends OnEnable or OnDisable, and Awake on first
			// activation.
			active = value;
		}

		public T GetComponent<T> () where T : Component => components.OfType<T>().FirstOrDefault();

		public T[] GetComponents<T> () where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T> () where T : Component, new() {
			T c = new T { gameObject = this };
			if (c is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(c);
			return c;
		}

		public bool CompareTag (string tag) => this.tag == tag;

		public static GameObject Find (string name) => Engine.Objects.Find(o => o.Active && o.name == name);

		public static GameObject[] FindGameObjectsWithTag (string tag) => Engine.Objects.FindAll(o => o.Active && o.tag == tag).ToArray();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T>();

		public bool CompareTag (string tag) => gameObject.CompareTag(tag);
	}

	public class Behaviour : Component {
		public bool enabled = true;
		internal bool started;
	}

	public class MonoBehaviour : Behaviour {
		public void StartCoroutine (IEnumerator routine) {
			Engine.Run(this, routine);
		}

		public void StartCoroutine (string methodName) {
			MethodInfo m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			StartCoroutine((IEnumerator)m.Invoke(this, null));
		}
	}

	public class StateMachineBehaviour : Object {
	}

	public enum Space { World, Self }

	/// <summary>
	/// Position and rotation relative to the parent (the parent's scale is not applied); it lists its children.
	/// </summary>
	public class Transform : Component, IEnumerable {
		public Vector3 localPosition;
		internal Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		internal Transform parent;
		internal List<Transform> children = new List<Transform>();

		public Vector3 position {
			get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
			set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
		}

		public Quaternion rotation {
			get => parent is null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Translate (Vector3 translation) {
			position += rotation * translation;
		}

		public void Translate (float x, float y, float z) {
			Translate(new Vector3(x, y, z));
		}

		public void Rotate (float x, float y, float z, Space relativeTo = Space.Self) {
			rotation = relativeTo == Space.Self ? rotation * Quaternion.Euler(x, y, z) : Quaternion.Euler(x, y, z) * rotation;
		}

		public void LookAt (Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			float length = Vector3.Distance(worldPosition, position);
			if (length > 0) rotation = Quaternion.Euler((float)(-Math.Asin(d.y / length) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
		}

		public Transform Find (string name) => children.Find(c => c.name == name);

		public Transform FindChild (string name) => Find(name);

		public IEnumerator GetEnumerator () => children.GetEnumerator();

		public void SetParent (Transform p) {
			Vector3 pos = position;
			Quaternion rot = rotation;
			parent?.children.Remove(this);
			parent = p;
			p?.children.Add(this);
			position = pos;
			rotation = rot;
		}
	}

	public class RectTransform : Transform {
		public Vector2 anchoredPosition;
	}
}
