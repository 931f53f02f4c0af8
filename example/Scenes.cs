// The two scenes as their scene files would hold them, built in code for the example host: each
// object by name and tag with the inspector's values. Art is missing: a sprite is a named blank.
using System.Linq;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// Each public method builds one scene for Engine.LoadScene. That method destroys the old objects
/// first and sends Awake to the active objects only after the builder returns, so every field a
/// script reads in Awake is already set.
/// </summary>
public static class Scenes {
	/// <summary>
	/// The position is set before SetParent, and SetParent keeps the world position, so x and z are
	/// world coordinates and y is always 0. For example, a child made at z 0.5 under a player at
	/// the origin gets local z 0.5. Every object made here joins the scene unless it is passed to
	/// Engine.Template.
	/// </summary>
	static GameObject Make (string name, float x = 0, float z = 0, string tag = "Untagged", GameObject parent = null) {
		GameObject go = new GameObject(name) { tag = tag };
		go.transform.position = new Vector3(x, 0, z);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>
	/// Names count from 0, so Sprites("star", 4) gives star0 to star3.
	/// </summary>
	static Sprite[] Sprites (string name, int count) => Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();

	public static void Menu () {
		MenuManager menu = Make("MenuManager").AddComponent<MenuManager>();
		menu.MainMenu = Make("MainMenu").AddComponent<RectTransform>();
		menu.LevelMenu = Make("LevelMenu").AddComponent<RectTransform>();
		menu.blocked = new Sprite { name = "blocked" };
		menu.star = Sprites("star", 5);
		menu.lvlButton = new GameObject[10];
		// This makes ten buttons, Level1 to Level10, under LevelMenu. Each has its own Image and
		// two children: an Image and a Text holding its number.
		for (int i = 0; i < 10; i++) {
			GameObject button = menu.lvlButton[i] = Make("Level" + (i + 1), parent: menu.LevelMenu.gameObject);
			button.AddComponent<Image>();
			Make("Image", parent: button).AddComponent<Image>();
			Make("Text", parent: button).AddComponent<Text>().text = (i + 1).ToString();
		}
		menu.textLoading = Make("textLoading");
		menu.textLoading.AddComponent<Text>().enabled = false;
		menu.playerInfo.LevelMax = 10;
	}

	public static void Game () {
		GameObject manager = Make("GameManager");
		// GameManager and PlayerController share the object named GameManager. MissionCounter and
		// the host's joy command both look them up by that name.
		GameManager gm = manager.AddComponent<GameManager>();
		PlayerController pc = manager.AddComponent<PlayerController>();
		gm.star = Sprites("star", 4);
		gm.gameURL = "https://example.com/game";
		gm.screenGame = Make("screenGame");
		gm.screenPause = Make("screenPause");
		gm.screenWin = Make("screenWin");
		gm.screenLose = Make("screenLose");
		Make("Image", parent: gm.screenWin).AddComponent<Image>();
		// An inactive parent makes its children inactive too, so the win screen's Image can be
		// found by name only once the win screen is shown.
		gm.screenWin.SetActive(false);
		gm.screenLose.SetActive(false);

		GameObject player = gm.PL = pc.player = Make("Player", tag: "playercat");
		player.AddComponent<Collider>();
		Rigidbody body = player.AddComponent<Rigidbody>();
		pc.anim = player.AddComponent<Animation>();
		// CrossFade switches only to a clip listed in states, so each clip the player uses must be
		// added here.
		foreach (string clip in new[] { "barking", "run", "attack", "hit", "A_punch_R", "walk" }) pc.anim.states.Add(new AnimationState { name = clip });
		player.AddComponent<optimizeLOD>().on = true;
		pc.trJump = Make("trJump", parent: player).transform;
		pc.trJump.localPosition = new Vector3(0, 1, 1);
		pc.trForward = Make("trForward", 0, 0.5f, parent: player).transform;
		pc.trCenter = Make("trCenter", parent: player).transform;
		Make("PeeP", 0, -0.4f, parent: player);
		pc.PFC = Make("PFC", 0, 0.5f, parent: player).AddComponent<PlayerDownController>();
		pc.PDC = Make("PDC", parent: player).AddComponent<PlayerDownController>();
		pc.PTC = Make("PTC", 0, 0.6f, parent: player).AddComponent<PlayerTriggerCollider>();
		pc.PTC.rb = body;
		// Host.Touch passes the other object's Collider as the message argument, so a sensor
		// without one would hand its scripts null.
		foreach (Component sensor in new Component[] { pc.PFC, pc.PDC, pc.PTC }) sensor.gameObject.AddComponent<Collider>();

		pc.turnSpeed = 3;
		pc.jumpSpeed = 2;
		pc.attackSpeed = 1;
		pc.healthMax = pc.energyMax = pc.foodMax = 100;
		pc.barHealth = Make("barHealth").AddComponent<Bar>();
		pc.barEnergy = Make("barEnergy").AddComponent<Bar>();
		pc.barFood = Make("barFood").AddComponent<Bar>();
		pc.barHealthE = Make("barHealthE").AddComponent<Bar>();
		pc.barEnergyE = Make("barEnergyE").AddComponent<Bar>();
		pc.barFoodE = Make("barFoodE").AddComponent<Bar>();
		pc.barHealthE.pmax = pc.barEnergyE.pmax = pc.barFoodE.pmax = 100;
		pc.counterXP = Make("counterXP").AddComponent<Text>();
		pc.counterLEVEL = Make("counterLEVEL").AddComponent<Text>();
		pc.winXP = Make("winXP").AddComponent<Text>();
		pc.evolveXP = Make("evolveXP").AddComponent<Text>();
		pc.TEXTMISS = Make("TEXTMISS").AddComponent<Text>();
		pc.textmission = Make("textmission");
		pc.textmission.AddComponent<Text>();
		pc.btnFood = Make("btnFood");
		pc.btnFood.SetActive(false);
		Make("Camera", 0, -5);
		Make("GameMenu");
		Make("btnMis");
		Make("SingleJoyBack").AddComponent<GUITexture>();
		Make("TUTOR1").AddComponent<TutorSc>();
		foreach (string sound in new[] { "Win", "Eat", "City", "Jump", "Punch1", "Coin", "Goat", "Health", "Kick", "ManScream", "Ouch", "Back", "Death", "Dog", "Crash1", "Crash2", "Crash3" })
			Make("sound" + sound).AddComponent<AudioSource>();

		// Template takes the object out of Engine.Objects, so it gets no Awake, Start or Update,
		// and GameObject.Find skips it. Components added after Template still land on it and are
		// copied into each "(Clone)" that Instantiate makes.
		pc.textMesh = Engine.Template(Make("textMesh"));
		pc.textMesh.AddComponent<TextUpAnim>();
		pc.goPeep = Engine.Template(Make("goPeep"));
		pc.goPeep.AddComponent<PeeSc>();
		pc.goPeep.AddComponent<Collider>();
		pc.BotMouse = Engine.Template(Make("BotMouse", tag: "food"));
		pc.BotMouse.AddComponent<NavMeshAgent>();
		pc.BotMouse.AddComponent<MouseAI>();
		pc.BotMouse.AddComponent<Collider>();

		Make("Floor").AddComponent<Collider>();
		Make("MedKit", 3, 3, "food").AddComponent<Collider>();
		Make("Meat", -3, 3, "foodr").AddComponent<Collider>();
		// Milk1 to Milk10 lie along z 4 and Coin1 to Coin40 along z -4, each at an x equal to its
		// number.
		for (int i = 1; i <= 10; i++) Make("Milk" + i, i, 4, "food").AddComponent<Collider>();
		for (int i = 1; i <= 40; i++) Make("Coin" + i, i, -4, "coin").AddComponent<Collider>();
		for (int i = 1; i <= 9; i++) {
			// Values of i from 1 to 3 make Vase1 to Vase3, and i from 4 to 9 makes Book1 to Book6,
			// all at z 6.
			GameObject breakable = Make(i <= 3 ? "Vase" + i : "Book" + (i - 3), i, 6);
			breakable.AddComponent<Collider>();
			breakable.AddComponent<Rigidbody>();
			breakable.AddComponent<OnColEnter>();
		}
		// Book1 is given changeGravity and Book2's Rigidbody; the scene tests show that a hit on
		// Book1 turns on Book2's gravity.
		OnColEnter hanging = GameObject.Find("Book1").GetComponent<OnColEnter>();
		hanging.changeGravity = true;
		hanging.otherRb = new[] { GameObject.Find("Book2").GetComponent<Rigidbody>() };
		for (int i = 1; i <= 2; i++) {
			GameObject tv = Make("TV" + i, -i, 6, "crash_t" + i);
			tv.AddComponent<Collider>();
			tv.AddComponent<MissionCounter>();
			Make("Slipper" + i, -i, -2, "tapok").AddComponent<Collider>();
		}

		GameObject car = Make("Car", 20, 0, "car");
		car.AddComponent<Collider>();
		car.AddComponent<NavMeshAgent>().speed = 5;
		// The car starts at z 0 with its target at z 40. At speed 5 it covers about 5 units per
		// second of game time.
		car.AddComponent<carAI>().target = Make("CarTarget", 20, 40).transform;
		foreach (var (name, x, z) in new[] { ("Dog", 2f, 2f), ("Rat", -2f, 2f), ("Bird", 0f, 30f) }) {
			GameObject bot = Make(name, x, z, name.ToLower());
			bot.AddComponent<Collider>();
			bot.AddComponent<BotController>().healthCurrent = 10;
		}
		foreach (var (name, type) in new[] { ("Man", "man"), ("Police", "police"), ("StreetDog", "dog") }) {
			GameObject man = Make(name, -5, 5, "ai_man");
			man.AddComponent<Collider>();
			ManAI ai = man.AddComponent<ManAI>();
			ai.typeName = type;
			ai.healthCurrent = 10;
		}
		MouseWaypoint[] nodes = Enumerable.Range(1, 3).Select(i => Make("Node" + i, -8, i * 3, "mouseNode").AddComponent<MouseWaypoint>()).ToArray();
		for (int i = 0; i < 3; i++) {
			nodes[i].gameObject.AddComponent<Collider>();
			// Each node points to the next two in a ring: Node1 to Node2 and Node3, Node2 to Node3
			// and Node1, and Node3 to Node1 and Node2.
			nodes[i].tr1 = nodes[(i + 1) % 3].transform;
			nodes[i].tr2 = nodes[(i + 2) % 3].transform;
		}
		// Tree1 stands near the player and Tree2 fifty units away; the level-of-detail test
		// expects the first to stay active and the second to be hidden.
		Make("Tree1", 1, -1, "gd");
		Make("Tree2", 50, 0, "gd");
	}
}
