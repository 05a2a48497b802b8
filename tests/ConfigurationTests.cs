/*
 * Checks ConfigurationDirector against PlayerPrefs and device settings: its defaults with no prefs
 * set, the mobile overrides, how the EnduranceMode, BossRunMode and Difficulty prefs choose the
 * game type, final level and starting balls, when a rank may be shown, and what a configuration
 * update does to a built game scene. Each test starts from the reset the EngineTest base does,
 * then sets only the prefs and Application or Screen fields it needs.
 */
using UnityEngine;
using Xunit;

public class ConfigurationTests : EngineTest
{
	[Fact]
	public void GettersGiveTheirDefaults()
	{
		Assert.True(ConfigurationDirector.GetHighQuality());
		Assert.True(ConfigurationDirector.GetPauseOnRestore());
		Assert.True(ConfigurationDirector.GetMultiLightAllowed());
		Assert.True(ConfigurationDirector.GetFlipperMeshAllowed());
		Assert.Equal(1.1f, ConfigurationDirector.GetGameSpeed(), 4);
		Assert.Equal(MenuItemGameDifficulty.Easy, ConfigurationDirector.GetCurrentDifficulty());
		Assert.Equal(GameType.Normal, ConfigurationDirector.GetCurrentGameType());
		Assert.Equal(6, ConfigurationDirector.GetStartingBallCount());
		Assert.Equal(1.0f, ConfigurationDirector.GetSFXVolume());
		Assert.Equal(0.5f, ConfigurationDirector.GetMusicVolume());
		Assert.Equal(1.0f, ConfigurationDirector.GetFlashIntensity());
		Assert.Equal(1.0f, ConfigurationDirector.GetGlobalBackgroundBrightness());
		Assert.Equal(1.5f, ConfigurationDirector.GetWireframeThickness());
		Assert.False(ConfigurationDirector.InBossRunMode());
	}

	[Fact]
	public void MobileHasOneLightNoFlipperMeshAndBrighterThickerLines()
	{
		Application.platform = RuntimePlatform.Android;
		PlayerPrefs.SetInt("HighQuality", 1);
		Assert.False(ConfigurationDirector.GetMultiLightAllowed());
		Assert.False(ConfigurationDirector.GetFlipperMeshAllowed());
		Assert.Equal(3.0f, ConfigurationDirector.GetGlobalBackgroundBrightness());
		Assert.Equal(2.0f, ConfigurationDirector.GetWireframeThickness());
		// A 320-pixel-wide screen takes the mobile line thickness from 2 down to 1.
		Screen.width = 320;
		Assert.Equal(1.0f, ConfigurationDirector.GetWireframeThickness());
	}

	/// <summary>
	/// Endurance wins over boss run in the first row. Boss run 1 and 2 give Alpha and Bravo with 2
	/// balls, and 3 falls back to Normal. In Normal the balls fall with difficulty: 6 at 1, 5 at 2,
	/// 4 at 3 and 1 at 7.
	/// </summary>
	[Theory]
	[InlineData(1, 1, 3, GameType.Endurance, 20, 1)]
	[InlineData(0, 1, 3, GameType.BossRunAlpha, 5, 2)]
	[InlineData(0, 2, 1, GameType.BossRunBravo, 10, 2)]
	[InlineData(0, 3, 1, GameType.Normal, 10, 6)]
	[InlineData(0, 0, 2, GameType.Normal, 20, 5)]
	[InlineData(0, 0, 3, GameType.Normal, 20, 4)]
	[InlineData(0, 0, 7, GameType.Normal, 20, 1)]
	public void ModeAndDifficultyGiveGameTypeFinalLevelAndBalls(int endurance, int bossRun, int difficulty, GameType type, int finalLevel, int balls)
	{
		PlayerPrefs.SetInt("EnduranceMode", endurance);
		PlayerPrefs.SetInt("BossRunMode", bossRun);
		PlayerPrefs.SetInt("Difficulty", difficulty);
		bool lite = FeatureVersionType.LITE == FeatureDirector.Version;
		Assert.Equal(type, ConfigurationDirector.GetCurrentGameType());
		// The lite version ends at level 5 outside boss run, whatever the row expects.
		Assert.Equal((lite && !ConfigurationDirector.InBossRunMode()) ? 5 : finalLevel, ConfigurationDirector.GetFinalLevel());
		Assert.Equal(balls, ConfigurationDirector.GetStartingBallCount());
	}

	[Fact]
	public void RankShowsOnlyAfterADownloadWhenAllowed()
	{
		// There is no rank before a download. After one it shows until the CanShowRankInGame pref
		// is set to 0.
		Assert.False(ConfigurationDirector.CanShowRankInGame(GameCenterHighScore.Normal));
		GlobalScoreDirector.DownloadScores();
		Assert.True(ConfigurationDirector.CanShowRankInGame(GameCenterHighScore.Normal));
		PlayerPrefs.SetInt("CanShowRankInGame", 0);
		Assert.False(ConfigurationDirector.CanShowRankInGame(GameCenterHighScore.Normal));
	}

	[Fact]
	public void ConfigurationUpdateAppliesQualityLightMusicAndDownloadsScoresInGame()
	{
		// Naming the loaded level Game lets the update start the score download, which stays
		// Unstarted in the last test, where no level is named.
		Application.loadedLevelName = "Game";
		GameScene.Build();
		Transform playfield = GameObject.Find("Playfield3D").transform;
		// A launch head and a flipper under it give the update renderers nested below the
		// playfield to act on.
		GameObject launchHead = MenuScene.Make("BallLaunchHead", playfield, Vector3.zero, Vector3.one);
		launchHead.AddComponent<MeshRenderer>();
		MenuScene.Make("Flipper", launchHead.transform, Vector3.zero, Vector3.one).AddComponent<MeshRenderer>();
		PlayerPrefs.SetInt("HighQuality", 0);
		PlayerPrefs.SetFloat("MusicVolume", 0.2f);
		Host.Frame();
		// With HighQuality 0 the 3D playfield and the flipper go dark, while the launch head, the
		// 2D playfield and the scene light stay on, and music plays at the 0.2 pref.
		Assert.False(playfield.renderer.enabled);
		Assert.True(launchHead.renderer.enabled);
		Assert.False(GameObject.Find("Flipper").renderer.enabled);
		Assert.True(GameObject.Find("Playfield2D").renderer.enabled);
		Assert.True(GameObject.Find("SceneLight").GetComponent<Light>().enabled);
		Assert.Equal(0.2f, MusicDirector.Get().GetComponent<AudioSource>().volume);
		Assert.Equal(GameCenterStatus.Success, GlobalScoreDirector.DownloadStatus);
	}

	[Fact]
	public void HighQualityOnDesktopTurnsTheSceneLightOffAndScoresWaitForTheGameLevel()
	{
		// With the default high quality on desktop it is the other way round: 3D on, 2D off, the
		// light off, and no download outside the Game level.
		GameScene.Build();
		Host.Frame();
		Assert.True(GameObject.Find("Playfield3D").renderer.enabled);
		Assert.False(GameObject.Find("Playfield2D").renderer.enabled);
		Assert.False(GameObject.Find("SceneLight").GetComponent<Light>().enabled);
		Assert.Equal(GameCenterStatus.Unstarted, GlobalScoreDirector.DownloadStatus);
	}
}
