// The example host: it plays the engine's part with the engine's stand-in (stubs/). It loads the menu
// scene, then reads commands, one a line, for what a player, physics and time would do.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Host {
	const BindingFlags Members = BindingFlags.Public | BindingFlags.Instance;

	public static void Main () {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			} catch (Exception e) {
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
		}
	}

	/// <summary>
	/// What the engine does at launch: it knows how each scene is built and opens on the menu.
	/// </summary>
	public static void Start () {
		Engine.Scenes["menu"] = Scenes.Menu;
		Engine.Scenes["game"] = Scenes.Game;
		Time.timeScale = 1;
		Engine.LoadScene("menu");
	}

	public static void Run (string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault()) {
			case null:
				break;
			case "frames":
				for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame(1 / 30f);
				break;
			case "call":
				Call(Named(w[1]), w[2], w.Length > 3 ? w[3] : null);
				break;
			case "joy":
				Named("GameManager")?.GetComponent<GameManager>().SetJoy(new Vector2(Number(w[1]), Number(w[2])));
				break;
			case "enter":
			case "exit":
				Touch(w[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Named(w[1]), Named(w[2]));
				break;
			case "hit":
				Touch("OnCollisionEnter", Named(w[1]), Named(w[2]));
				break;
			case "show":
				Show(Named(w[1]));
				break;
			case "prefs":
				foreach (var p in Engine.Prefs) Console.WriteLine(p.Key + " = " + p.Value);
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	static float Number (string s) => float.Parse(s, CultureInfo.InvariantCulture);

	static GameObject Named (string name) {
		GameObject go = Engine.Objects.Find(o => o.name == name);
		if (go == null) Console.WriteLine("no object named " + name);
		return go;
	}

	/// <summary>
	/// A button or event: the public method of that name on the object's script that has it.
	/// </summary>
	static void Call (GameObject go, string method, string arg) {
		if (go == null) return;
		foreach (MonoBehaviour script in go.GetComponents<MonoBehaviour>()) {
			MethodInfo m = script.GetType().GetMethods(Members).FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			if (m == null) continue;
			object result = m.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arg == null ? null : new[] { Arg(m.GetParameters()[0].ParameterType, arg) }, null);
			if (m.ReturnType != typeof(void)) Console.WriteLine(result);
			return;
		}
		Console.WriteLine("no method " + method + " on " + go.name);
	}

	static object Arg (Type type, string arg) {
		if (type == typeof(int)) return int.Parse(arg);
		if (type == typeof(float)) return Number(arg);
		if (typeof(Component).IsAssignableFrom(type)) return Named(arg)?.GetComponents<Component>().FirstOrDefault(type.IsInstanceOfType);
		return arg;
	}

	/// <summary>
	/// What physics reports: a trigger's enter or exit, or a collision, to the scripts of both objects.
	/// </summary>
	static void Touch (string message, GameObject a, GameObject b) {
		if (a == null || b == null) return;
		bool collision = message == "OnCollisionEnter";
		Engine.Send(a, message, collision ? new Collision { gameObject = b } : b.GetComponent<Collider>());
		Engine.Send(b, message, collision ? new Collision { gameObject = a } : a.GetComponent<Collider>());
	}

	static void Show (GameObject go, string indent = "") {
		if (go == null) return;
		Console.WriteLine(indent + go.name + ": active=" + go.activeSelf + " tag=" + go.tag + " position=" + Format(go.transform.position));
		foreach (Component c in go.GetComponents<Component>()) {
			var values = c.GetType().GetFields(Members).Select(f => (f.Name, f.DeclaringType, value: f.GetValue(c)))
				.Concat(c.GetType().GetProperties(Members).Select(p => (p.Name, p.DeclaringType, value: p.GetValue(c))))
				.Where(v => v.DeclaringType != typeof(Component) && v.DeclaringType != typeof(UnityEngine.Object));
			Console.WriteLine(indent + "  " + c.GetType().Name + ": " + string.Join(", ", values.Select(v => v.Name + "=" + Format(v.value))));
		}
		foreach (Transform child in go.transform) Show(child.gameObject, indent + "    ");
	}

	static string Format (object value) {
		switch (value) {
			case null:
				return "null";
			case UnityEngine.Object o:
				return o == null ? "null" : o.name;
			case Array a:
				return "[" + string.Join(", ", a.Cast<object>().Select(Format)) + "]";
			case ValueType s when !s.GetType().IsPrimitive && !s.GetType().IsEnum:
				return "(" + string.Join(" ", s.GetType().GetFields(Members).Select(f => f.Name + "=" + Format(f.GetValue(s)))) + ")";
			default:
				return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
