using System.Linq;
using UnityEngine;

/// <summary>
/// Each test starts the example host on cleared PlayerPrefs and plays its commands.
/// </summary>
public abstract class SceneTest {
	protected SceneTest () {
		PlayerPrefs.DeleteAll();
		Host.Start();
	}

	protected static void Play (params string[] lines) {
		foreach (string line in lines) Host.Run(line);
	}

	protected static GameObject Find (string name) => Engine.Objects.Find(o => o.name == name);
	protected static T Get<T> (string name) where T : Component => Find(name).GetComponent<T>();
	protected static GameManager Manager => Get<GameManager>("GameManager");
	protected static PlayerController Player => Get<PlayerController>("GameManager");
	protected static int Count (string name) => Engine.Objects.Count(o => o.name == name);

	/// <summary>
	/// Unlocks the level, chooses it in the menu and loads the game scene.
	/// </summary>
	protected static void StartLevel (int level) {
		PlayerPrefs.SetInt("LevelEnded", level - 1);
		Play("frames 1", "call MenuManager LoadLevel " + level, "frames 1");
	}

	protected static void Butt (string target) {
		Play("enter PTC " + target, "call GameManager PlayerAttack", "frames 16");
	}
}
