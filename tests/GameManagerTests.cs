/*
 * Tests GameManager on a bare GameObject with no scene: ChangeState's effect on gameState and
 * Time.timeScale, and LoadPlayerData's defaults. Parallel runs are disabled because Time.timeScale
 * and PlayerPrefs are static state shared by every test.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// GameManager's rules that need no scene.
/// </summary>
public class GameManagerTests {
	/// <summary>
	/// xUnit builds a new instance per test, so each test gets a fresh GameManager.
	/// </summary>
	readonly GameManager gm = new GameObject("GameManager").AddComponent<GameManager>();

	[Fact]
	public void ChangeStateSetsStateAndSpeedAndAnUnknownNameChangesNothing () {
		gm.ChangeState("Pause");
		Assert.Equal(GameManager.GameState.Pause, gm.gameState);
		Assert.Equal(0, Time.timeScale);
		gm.ChangeState("Fly");
		Assert.Equal(GameManager.GameState.Pause, gm.gameState);
		Assert.Equal(0, Time.timeScale);
		gm.ChangeState("Play");
		gm.SetPlaySpeed(2);
		Assert.Equal(GameManager.GameState.Play, gm.gameState);
		Assert.Equal(2, Time.timeScale);
	}

	[Fact]
	public void LoadPlayerDataGivesDefaultStatsWhenNothingIsSaved () {
		// Earlier tests may have saved stats, so clearing forces the no-saved-data path.
		PlayerPrefs.DeleteAll();
		gm.LoadPlayerData();
		Assert.Equal((0, 1, 40, 80, 40), (gm.playerInfo.XP, gm.playerInfo.PLEVEL, gm.playerInfo.PHEALTH, gm.playerInfo.PENERGY, gm.playerInfo.PFOOD));
	}
}
