/*
 * Drives the game scene through host command lines, where each "frames" step is 1/30 of a second,
 * and then reads the objects and PlayerPrefs that the game leaves behind. Each test starts a
 * level, feeds it physics touches, calls and frames, and checks counters, stats, sounds and game
 * state.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameSceneTests : SceneTest {
	/// <summary>
	/// This is read afresh on each use, so it follows the player between commands.
	/// </summary>
	static Vector3 PlayerAt => Find("Player").transform.position;

	static void Eat (string food) {
		// The 31 frames make a little over one second of game time at time scale 1.
		Play("enter PTC " + food, "frames 1", "call GameManager PlayerFood", "frames 31");
	}

	[Fact]
	public void LevelStartShowsTheMissionAndKeepsTheTutorialOnLevelOneOnly () {
		StartLevel(1);
		Assert.Equal("FIND AND EAT 3 BONES", Get<Text>("TEXTMISS").text);
		Assert.Equal(40, Get<Bar>("barHealth").pcur);
		Assert.NotNull(Find("TUTOR1"));
		Assert.Equal(GameManager.GameState.Pause, Manager.gameState);
		// Survival is entered from the menu, and it starts playing straight away, with no tutorial
		// and no btnMis.
		Play("call GameManager LoadMenu", "frames 1", "call MenuManager LoadSurvival", "frames 1");
		Assert.Equal("YOU MUST SURVIVE!", Get<Text>("TEXTMISS").text);
		Assert.False(Find("btnMis").activeSelf);
		Assert.Null(Find("TUTOR1"));
		Assert.Equal(GameManager.GameState.Play, Manager.gameState);
	}

	[Fact]
	public void JoystickRunsTurnsAndBacksUpButNotIntoWhatIsInFront () {
		StartLevel(2);
		// One second of forward joystick moves the player between 1.6 and 1.9 along z.
		Play("joy 0 1", "frames 30");
		float z = PlayerAt.z;
		Assert.InRange(z, 1.6f, 1.9f);
		Assert.Equal(0.1f, Get<GUITexture>("SingleJoyBack").color.a);
		// With the Floor touching the front sensor PFC, the same input leaves z unchanged.
		Play("enter PFC Floor", "frames 30");
		Assert.Equal(z, PlayerAt.z);
		Play("exit PFC Floor", "joy 0 -1", "frames 30");
		// Backing up for one second moves about half as far as running forward, so z ends near z /
		// 2.
		Assert.InRange(PlayerAt.z, z / 2 - 0.1f, z / 2 + 0.1f);
		Play("joy 1 0", "frames 10");
		Assert.InRange(Find("Player").transform.rotation.eulerAngles.y, 50, 52);
		Play("joy 0 0", "frames 1");
		Assert.Equal(0, Get<GUITexture>("SingleJoyBack").color.a);
	}

	[Fact]
	public void JumpWorksOnTheGroundOnly () {
		StartLevel(2);
		Play("call GameManager PlayerJump");
		// Without the down sensor PDC touching the floor, a jump costs no energy. On the floor it
		// costs one point, dropping energy from 80 to 79.
		Assert.Equal(80, Player.energyCurrent);
		Play("enter PDC Floor", "call GameManager PlayerJump");
		Assert.Equal(79, Player.energyCurrent);
		Assert.True(Get<Rigidbody>("Player").velocity.y > 0);
		Assert.True(Get<AudioSource>("soundJump").isPlaying);
	}

	[Fact]
	public void ButtingHurtsBotsAndPeopleAndScoresPeopleOnce () {
		StartLevel(2);
		Butt("Dog");
		Butt("Dog");
		// The Dog has 10 health, and two butts remove it.
		Assert.Null(Find("Dog"));
		Butt("Man");
		Butt("Man");
		Butt("Police");
		ManAI man = Get<ManAI>("Man");
		Assert.Equal((0, 1, 2), (man.healthCurrent, man.state, man.headButted));
		Assert.Equal(2, Get<ManAI>("Police").state);
		Assert.Equal((2, 1), (Player.counter_PeopleButt, Player.counter_PoliceButt));
		Assert.Equal(200, Player.GetXP());
		Assert.True(Get<AudioSource>("soundOuch").isPlaying);
	}

	[Fact]
	public void PeeOnASlipperCountsItOnce () {
		StartLevel(2);
		// The attack spawns goPeep(Clone) within two frames. Touching the same slipper twice
		// counts it only once, and the slipper is retagged "gd".
		Play("call GameManager PlayerAttack", "frames 2", "enter goPeep(Clone) Slipper1", "enter goPeep(Clone) Slipper1");
		Assert.Equal(1, Player.counterTapki);
		Assert.Equal(10, Player.GetXP());
		Assert.Equal("gd", Find("Slipper1").tag);
		Assert.NotNull(Find("Slipper1").transform.Find("YellowWater(Clone)"));
	}

	[Fact]
	public void EatingABoneCountsItAndAMedKitIsEatenByItself () {
		StartLevel(2);
		Play("enter PTC Milk1", "frames 1");
		Assert.True(Player.btnFood.activeSelf);
		Eat("Milk1");
		Assert.Equal(1, Player.counterMilk);
		Assert.Null(Find("Milk1"));
		// Food rises from its default of 40 to 50.
		Assert.Equal(50, Player.foodCurrent);
		Assert.False(Player.btnFood.activeSelf);
		Play("enter PTC MedKit", "frames 8");
		Assert.Null(Find("MedKit"));
		Assert.True(Get<AudioSource>("soundHealth").isPlaying);
	}

	[Fact]
	public void HungerEmptiesHealthAndLosesTheLevel () {
		// The prefs are set before StartLevel so that the level loads them as the starting stats.
		// 200 frames is about 6.7 seconds.
		PlayerPrefs.SetInt("PHEALTH", 1);
		PlayerPrefs.SetInt("PFOOD", 1);
		StartLevel(2);
		Play("frames 200");
		Assert.Equal(GameManager.GameState.Lose, Manager.gameState);
		Assert.True(Manager.screenLose.activeSelf);
		Assert.True(Get<AudioSource>("soundCoin").mute);
		Assert.True(Get<AudioSource>("soundDeath").isPlaying);
		Assert.Equal(25, Player.healthCurrent);
	}

	[Fact]
	public void ACarThrowsThePlayerBackAndHurts () {
		StartLevel(2);
		Play("enter PTC Car");
		Assert.Equal(35, Player.healthCurrent);
		// The expected speed is 20, checked to 3 decimal places.
		Assert.Equal(20, Vector3.Distance(Get<Rigidbody>("Player").velocity, Vector3.zero), 3);
	}

	[Fact]
	public void OnlyThePlayersFirstHitOnABreakableScores () {
		StartLevel(2);
		Assert.False(Get<Rigidbody>("Book2").useGravity);
		Play("hit Book1 Floor");
		Assert.True(Get<Rigidbody>("Book2").useGravity);
		// The second hit on Vase1 does not count, so there is one vase and one book for 20 XP.
		Play("hit Vase1 Player", "hit Vase1 Player", "hit Book1 Player");
		Assert.Equal((1, 1, 20), (Player.counterVase, Player.counterBook, Player.GetXP()));
	}

	[Fact]
	public void FloatingTextRisesAndIsGoneAfterOneSecond () {
		StartLevel(2);
		// After 15 frames (half a second) the text has risen above 0.8. After 31 frames it is
		// gone.
		Play("hit Vase1 Player", "frames 15");
		Assert.True(Find("textMesh(Clone)").transform.position.y > 0.8f);
		Play("frames 16");
		Assert.Null(Find("textMesh(Clone)"));
	}

	[Fact]
	public void EatingThreeBonesWinsLevelOneWithThreeStars () {
		StartLevel(1);
		Play("call GameManager ChangeState Play");
		Eat("Milk1");
		Eat("Milk2");
		Eat("Milk3");
		Assert.Equal(GameManager.GameState.Win, Manager.gameState);
		// star3 is the fourth sprite of gm.star, since the names count from 0.
		Assert.Equal("star3", Find("Image").GetComponent<Image>().sprite.name);
		Assert.Equal(3, PlayerPrefs.GetInt("lvl1"));
		Assert.Equal(1, Manager.playerInfo.LevelEnded);
		Assert.False(Find("GameMenu").activeSelf);
		Assert.True(Get<AudioSource>("soundWin").isPlaying);
	}

	[Fact]
	public void ButtingBothTVsWinsLevelFiveAndATVCountsOnce () {
		StartLevel(5);
		Butt("TV1");
		Butt("TV1");
		Assert.Equal(1, Player.counterTV);
		Butt("TV2");
		Assert.Equal(GameManager.GameState.Win, Manager.gameState);
	}

	[Fact]
	public void FortyCoinsWinLevelSix () {
		StartLevel(6);
		for (int i = 1; i <= 40; i++) Play("enter PTC Coin" + i);
		Assert.Equal(40, Player.counterCoin);
		Assert.True(Get<AudioSource>("soundCoin").isPlaying);
		Play("frames 1");
		// Destroy waits for the end of the frame, so the coin is still present until one more
		// frame has run.
		Assert.Null(Find("Coin1"));
		Assert.Equal(GameManager.GameState.Win, Manager.gameState);
	}

	[Fact]
	public void BuyXPStopsAtTheMaximumAndNeedsEnoughXP () {
		StartLevel(2);
		Get<Bar>("barHealthE").pcur = 98;
		// XP goes from 60 to 10 after the health purchase, which is too little for energy, so
		// barEnergyE stays at 0. Health stops at 100, not 98 plus the purchase.
		Play("call GameManager SetXP 60", "call GameManager BuyXP health", "call GameManager BuyXP energy");
		Assert.Equal((100, 100), (Get<Bar>("barHealthE").pcur, Manager.playerInfo.PHEALTH));
		Assert.Equal(0, Get<Bar>("barEnergyE").pcur);
		Assert.Equal("XP 10", Player.evolveXP.text);
	}

	[Fact]
	public void LevelNextSavesFlooredStatsAndLoadsTheNextLevel () {
		PlayerPrefs.SetInt("PHEALTH", 10);
		PlayerPrefs.SetInt("PENERGY", 10);
		PlayerPrefs.SetInt("PFOOD", 10);
		StartLevel(2);
		Play("call GameManager LevelNext", "frames 1");
		// The saved stats of 10 come back as 25, 50 and 25, and LevelCurrent moves from 2 to 3.
		Assert.Equal((3, 25, 50, 25), (PlayerPrefs.GetInt("LevelCurrent"), PlayerPrefs.GetInt("PHEALTH"), PlayerPrefs.GetInt("PENERGY"), PlayerPrefs.GetInt("PFOOD")));
		Assert.Equal("FIND AND EAT 6 BONES", Get<Text>("TEXTMISS").text);
	}

	[Fact]
	public void UpdateXPSetsThePlayerLevelFromXP () {
		StartLevel(2);
		Play("call GameManager SetXP 125", "call GameManager UpdateXP");
		// 125 XP gives player level 12.
		Assert.Equal(12, Player.GetPLEVEL());
	}

	[Fact]
	public void MiceAppearAtNodesRunOnAreCountedWhenEatenAndNeverPassFour () {
		StartLevel(4);
		// 511 frames is about 17 seconds. The mouse is matched to its node by z, and a touch on
		// that node sends it elsewhere.
		Play("frames 511");
		Transform mouse = Find("BotMouse(Clone)").transform;
		GameObject node = System.Array.Find(Player.mouseNodes, n => n.transform.position.z == mouse.position.z);
		Play("enter BotMouse(Clone) " + node.name, "frames 30");
		Assert.NotEqual(node.transform.position.z, mouse.position.z);
		Eat("BotMouse(Clone)");
		Assert.Equal((1, 0), (Player.counterMouse, Player.cms));
		Play("frames 2600");
		// After 2600 more frames (about 87 seconds) exactly four mice exist.
		Assert.Equal(4, Count("BotMouse(Clone)"));
	}

	[Fact]
	public void CarDrivesTowardItsTarget () {
		StartLevel(2);
		Play("frames 30");
		// With speed 5, one second brings the car to z 5.
		Assert.InRange(Find("Car").transform.position.z, 4.9f, 5.1f);
	}

	[Fact]
	public void LevelOfDetailHidesWhatIsFar () {
		StartLevel(2);
		Play("frames 2");
		Assert.Equal((true, false, true, false), (Find("Tree1").activeSelf, Find("Tree2").activeSelf, Find("Dog").activeSelf, Find("Bird").activeSelf));
		// a scene with a far tree and no dog or bird
		Engine.Scenes["street"] = () => {
			new GameObject("Player").AddComponent<optimizeLOD>().on = true;
			new GameObject("Tree") { tag = "gd" }.transform.position = new Vector3(50, 0, 0);
		};
		Engine.LoadScene("street");
		Play("frames 2");
		Assert.False(Find("Tree").activeSelf);
	}

	[Fact]
	public void TutorialSlidesUpAfterSixSecondsAndIsGoneAtTen () {
		StartLevel(1);
		Play("call GameManager ChangeState Play", "frames 175");
		// At 175 frames (about 5.8 seconds) the tutorial has not moved. By 185 frames it has
		// risen, and by 305 frames (about 10.2 seconds) it is destroyed.
		Assert.Equal(0, Find("TUTOR1").transform.localPosition.y);
		Play("frames 10");
		Assert.True(Find("TUTOR1").transform.localPosition.y > 0);
		Play("frames 120");
		Assert.Null(Find("TUTOR1"));
	}
}
