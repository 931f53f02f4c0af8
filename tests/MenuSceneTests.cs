/*
 * Menu scene tests, each starting on cleared PlayerPrefs via SceneTest, setting stored progress,
 * driving the host with command lines and checking sprites, panel positions and stored keys.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuSceneTests : SceneTest {
	/// <summary>
	/// Reads the sprite of the "Image" child under the button named "Level" plus the number, so
	/// Star(3) looks under "Level3".
	/// </summary>
	static Sprite Star (int level) => Find("Level" + level).transform.Find("Image").GetComponent<Image>().sprite;

	[Fact]
	public void LevelButtonsShowStoredStarsNextAndLocked () {
		PlayerPrefs.SetInt("LevelEnded", 1);
		PlayerPrefs.SetInt("lvl1", 2);
		Play("frames 1");
		// With LevelEnded 1 and lvl1 at 2, level 1 shows star2, level 2 star0, and level 3 star4
		// while blocked.
		Assert.Equal(("star2", "star0", "star4"), (Star(1).name, Star(2).name, Star(3).name));
		Assert.Equal("blocked", Get<Image>("Level3").sprite.name);
		Assert.False(Find("Level3").transform.Find("Text").GetComponent<Text>().enabled);
	}

	[Fact]
	public void MenuOpensOnTheMainMenuAndPanelsSwitch () {
		Play("frames 1");
		// One panel sits at y 0, the other at -2000; the two calls swap them.
		Assert.Equal((0f, -2000f), (Get<RectTransform>("MainMenu").anchoredPosition.y, Get<RectTransform>("LevelMenu").anchoredPosition.y));
		Play("call MenuManager ShowPanel LevelMenu", "call MenuManager HidePanel MainMenu");
		Assert.Equal((-2000f, 0f), (Get<RectTransform>("MainMenu").anchoredPosition.y, Get<RectTransform>("LevelMenu").anchoredPosition.y));
	}

	[Fact]
	public void TheLevelListOpensOnceAfterAGame () {
		StartLevel(2);
		Play("call GameManager LoadMenulLevel", "frames 1");
		Assert.Equal((-2000f, 0f), (Get<RectTransform>("MainMenu").anchoredPosition.y, Get<RectTransform>("LevelMenu").anchoredPosition.y));
		// Back from a game the level list shows and param_level reads 0.
		Assert.Equal(0, PlayerPrefs.GetInt("param_level"));
	}

	[Fact]
	public void LoadLevelOpensAnUnlockedLevelOnly () {
		// Prefs are cleared, so level 2 is still locked: nothing is stored and the loading text
		// stays off.
		Play("frames 1", "call MenuManager LoadLevel 2");
		Assert.False(PlayerPrefs.HasKey("LevelCurrent"));
		Assert.False(Get<Text>("textLoading").enabled);
		Play("call MenuManager SetGameMode 2", "call MenuManager LoadLevel 1");
		Assert.Equal((1, 2), (PlayerPrefs.GetInt("LevelCurrent"), PlayerPrefs.GetInt("GAMEMODE")));
		Assert.True(Get<Text>("textLoading").enabled);
		Play("frames 1");
		Assert.NotNull(Manager);
	}

	[Fact]
	public void OpenGameURLOpensTheAddressFromBothScenes () {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		// Console output is captured to check both opened addresses, then restored before
		// asserting.
		Console.SetOut(output);
		Play("call MenuManager OpenGameURL https://example.com/menu");
		StartLevel(2);
		Play("call GameManager OpenGameURL https://example.com/game");
		Console.SetOut(console);
		Assert.Contains("https://example.com/menu", output.ToString());
		Assert.Contains("https://example.com/game", output.ToString());
	}
}
