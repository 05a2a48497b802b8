using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : EngineTest
{
	private MainMenu menu;

	private void Start()
	{
		menu = MenuScene.Build();
		MenuScene.Settle();
	}

	private static Vector3 Position(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	[Fact]
	public void StartMakesTheDirectorsShowsQuitOnDesktopAndLocksBravo()
	{
		Start();
		foreach (string director in new string[] { "SFXDirector", "ExplosionDirector", "SpawnWarpDirector", "EarnedPointsTextDirector", "GlobalScoreDirector" })
		{
			Assert.NotNull(GameObject.Find(director));
		}
		Assert.Contains("Quit", MenuScene.VisibleItems());
		Assert.DoesNotContain("Instructions", MenuScene.VisibleItems());
		Assert.True(menu.bravoLockRenderer.enabled);
		Assert.Equal(0, menu.bravoButtonBackground.layer);
		Assert.False(menu.bravoButton.activeSelf);
	}

	[Fact]
	public void MobileShowsInstructionsInsteadOfQuitAndBarsBesideTheMenu()
	{
		Application.platform = RuntimePlatform.IPhonePlayer;
		Screen.width = 1024;
		Screen.height = 768;
		Start();
		Assert.Contains(Host.drawn, d => 0 == d.rect.y && 1024 == d.rect.width && 42.0f < d.rect.height && d.rect.height < 43.0f);
		Assert.Contains("Instructions", MenuScene.VisibleItems());
		Assert.DoesNotContain("Quit", MenuScene.VisibleItems());
	}

	[Fact]
	public void BravoUnlocksOnceFiveRunIsEarned()
	{
		PlayerPrefs.SetInt("ACH_5 Run", 1);
		Start();
		Assert.False(menu.bravoLockRenderer.enabled);
		Assert.Equal(18, menu.bravoButtonBackground.layer);
		Assert.True(menu.bravoButton.activeSelf);
	}

	[Fact]
	public void TheItemUnderTheMouseLightsUp()
	{
		Start();
		MainMenuItem play = GameObject.Find("Play").GetComponent<MainMenuItem>();
		Input.mousePosition = Camera.main.WorldToScreenPoint(Position("Play_Mesh"));
		Host.Frames(2);
		Assert.True(play.isMouseOverItem);
		Assert.Equal(Color.white, play.renderer.material.color);
		Input.mousePosition = Vector3.zero;
		Host.Frames(2);
		Assert.False(play.isMouseOverItem);
	}

#if LITE
	[Fact]
	public void LitePlayGoesStraightToDifficultyAndSoDoesNewGameInContinue()
	{
		Start();
		MenuScene.Click("Play");
		Assert.Equal(Position("Sphere_Difficulty").x, Camera.main.transform.position.x, 3);
		Assert.Contains("Hard", MenuScene.VisibleItems());
		Assert.Equal(menu.difficultyMenuTree, menu.newGameButtonInContinueMenu.targetMenuTree);
	}
#else
	[Fact]
	public void PlayOpensTheNewGameMenuAndBackComesHomeWithTheItem()
	{
		Start();
		Vector3 home = Position("Play");
		MenuScene.Click("Play");
		Assert.Equal(2, MenuScene.Transitions.GetMenuDepth());
		Assert.Equal(Position("Sphere_NewGame").x, Camera.main.transform.position.x, 3);
		Assert.Equal(new string[] { "Easy", "Normal", "Hard", "Endurance", "BossRun_Alpha", "Back" }, MenuScene.VisibleItems());
		Assert.NotEqual(home.x, Position("Play").x, 1);
		MenuScene.Click("Back");
		Assert.Equal(1, MenuScene.Transitions.GetMenuDepth());
		Assert.Contains("Play", MenuScene.VisibleItems());
		Assert.Equal(home.x, Position("Play").x, 3);
		Assert.Equal(home.y, Position("Play").y, 3);
	}

	[Theory]
	[InlineData("Easy", 1, 0, 0, 1)]
	[InlineData("Normal", 2, 0, 0, 1)]
	[InlineData("Hard", 3, 0, 0, 1)]
	[InlineData("Endurance", 2, 1, 0, 1)]
	[InlineData("BossRun_Alpha", 2, 0, 1, 1)]
	[InlineData("BossRun_Bravo", 2, 0, 2, 6)]
	public void NewGameStoresTheModeDeletesTheSaveAndLoadsGame(string item, int difficulty, int endurance, int bossRun, int nextLevel)
	{
		PlayerPrefs.SetInt("ACH_5 Run", 1);
		SaveGameDirector.SaveGame(4);
		Start();
		MenuScene.Click("Play");
		MenuScene.Click("NewGame");
		Assert.True(MenuScene.Click(item));
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(difficulty, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(endurance, PlayerPrefs.GetInt("EnduranceMode"));
		Assert.Equal(bossRun, PlayerPrefs.GetInt("BossRunMode"));
		Assert.Equal(nextLevel, PlayerPrefs.GetInt("NextLevel"));
		Assert.False(SaveGameDirector.IsSavedGameValid());
	}
#endif

	[Fact]
	public void ContinueRestoresTheSavedDifficultyAndLevelAndKeepsTheSave()
	{
		PlayerPrefs.SetInt("Difficulty", 3);
		SaveGameDirector.SaveGame(4);
		PlayerPrefs.SetInt("Difficulty", 1);
		Start();
		MenuScene.Click("Play");
		Assert.Equal(Position("Sphere_Scores").y, Camera.main.transform.position.y, 3);
		MenuScene.Click("Continue");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(3, PlayerPrefs.GetInt("Difficulty"));
		Assert.Equal(4, PlayerPrefs.GetInt("NextLevel"));
		Assert.True(SaveGameDirector.IsSavedGameValid());
	}

	[Fact]
	public void EscapeClosesAnInAppViewBeforeGoingBack()
	{
		Start();
		MenuScene.Click("Options");
		menu.inAppFeatureDisplayStatus = InAppFeatureDisplayStatus.Shown;
		MenuScene.PressEscape();
		Assert.Equal(InAppFeatureDisplayStatus.None, menu.inAppFeatureDisplayStatus);
		Assert.Equal(2, MenuScene.Transitions.GetMenuDepth());
		MenuScene.PressEscape();
		Assert.Equal(1, MenuScene.Transitions.GetMenuDepth());
		Assert.Contains("Options", MenuScene.VisibleItems());
		Vector3 home = Position("Options");
		MenuScene.Click("Options");
		MenuScene.PressEscape();
		Assert.Equal(home.x, Position("Options").x, 3);
	}

	[Fact]
	public void QuitAsksTheApplicationToQuit()
	{
		Start();
		MenuScene.Click("Quit");
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void ScoreToggleStepsBackLeftOfTheSplitAndForwardRightOfIt()
	{
		Start();
		MenuScene.Click("Scores");
		MenuScene.Click("ScoreToggle", -5.0f);
		Assert.Equal(GameCenterHighScore.BossRunBravo, menu.scoresMenuGUI.scoreType);
		MenuScene.Click("ScoreToggle", 5.0f);
		MenuScene.Click("ScoreToggle", 5.0f);
		Assert.Equal(GameCenterHighScore.Endurance, menu.scoresMenuGUI.scoreType);
		Assert.Equal(3, Host.played.Count(s => "MenuPress" == s.clip));
	}

	[Fact]
	public void FeedbackSendsTheTypedText()
	{
		Start();
		MenuScene.Click("Feedback");
		GUI.presses["Feedback"] = "Great table";
		Host.Frame();
		MenuScene.Click("SubmitFeedback");
		Assert.Equal("mailto:feedback@example.com?subject=Feedback&body=Great%20table", Application.openedURLs.Single());
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	[InlineData(99)]
	public void AchievementsListShowsIconsForEarnedAndLocksForTheRest(int earned)
	{
		int count = AchievementDirector.GetAchievementCount();
		earned = System.Math.Min(earned, count);
		for (int i = 0; i < earned; ++i)
		{
			PlayerPrefs.SetInt("ACH_" + AchievementDirector.GetAchievementName(i), 1);
		}
		Start();
		MenuScene.Click("Achievements");
		Assert.True(menu.achievementMenuGUI.isVisible);
		Assert.Equal(count - earned, Host.drawn.Count(d => "Textures/Lock" == d.texture));
		Assert.Equal(earned, Host.drawn.Count(d => d.texture.StartsWith("Textures/Achievements/")));
		Assert.True(Drawn(AchievementDirector.GetAchievementName(0)));
	}

	[Fact]
	public void AchievementsListScrollsByTouchOnMobileWithArrowsAtEachEnd()
	{
		Start();
		MenuScene.Click("Achievements");
		Assert.Equal(AchievementDirector.GetAchievementCount() > menu.achievementMenuGUI.visibleItemCount, Host.drawn.Exists(d => "Textures/Down" == d.texture));
		Assert.DoesNotContain(Host.drawn, d => "Textures/Up" == d.texture);
		Application.platform = RuntimePlatform.Android;
		Touch drag = new Touch();
		drag.phase = TouchPhase.Moved;
		drag.deltaPosition = new Vector2(0, 40);
		Input.touches = new Touch[] { drag };
		Host.Frame();
		Assert.Contains(Host.drawn, d => "Textures/Up" == d.texture);
	}

	[Fact]
	public void OptionsSlidersStoreTheirPrefsAndApplyMusicAtOnce()
	{
		Start();
		MenuScene.Click("Options");
		Assert.True(Drawn("Flash Intensity"));
		GUI.presses["Music Volume"] = 0.25f;
		GUI.presses["Speed"] = 1.5f;
		Host.Frame();
		Assert.Equal(0.25f, MusicDirector.Get().GetComponent<AudioSource>().volume);
		Assert.Equal(1.65f, ConfigurationDirector.GetGameSpeed(), 4);
	}

#if !LITE
	[Fact]
	public void UnlocksOfferEachEarnedOptionAndStoreIt()
	{
		PlayerPrefs.SetInt("ACH_Turretiquette", 1);
		PlayerPrefs.SetInt("ACH_Centipede Smasher", 1);
		PlayerPrefs.SetInt("ACH_Spin Master", 1);
		Start();
		MenuScene.Click("Unlocks");
		Assert.True(Drawn("Have Camera Follow Ball"));
		Assert.True(Drawn("Off") && Drawn("Low"));
		Assert.False(Drawn("Endurance Mode") || Drawn("Tilt-Free Game Play"));
		GUI.presses["Have Camera Follow Ball"] = true;
		GUI.presses["Playfield Camera Angle"] = 0.5f;
		Host.Frame();
		Assert.True(AchievementDirector.IsFirstPersonPlayEnabled());
		Assert.Equal(0.5f, AchievementDirector.GetCameraTiltAngle());
	}
#endif

	[Fact]
	public void ScoresSubmitTheFlaggedBestAndShowTheDownloadedBoard()
	{
		PlayerPrefs.SetInt("HighScoreNormal", 1200);
		PlayerPrefs.SetInt("MainMenuSubmitScores", 1);
		Start();
		Assert.Equal(0, PlayerPrefs.GetInt("MainMenuSubmitScores"));
		GlobalScoreDirector.DownloadScores();
		MenuScene.Click("Scores");
		Assert.True(Drawn("Normal best: 1200"));
		Assert.True(Drawn("1. Player 1200"));
	}

	[Fact]
	public void VeltetroLinksOpenTheirUrl()
	{
		Start();
		MenuScene.Click("Veltetro");
		GUI.presses["http://example.com/games"] = true;
		Host.Frame();
		Assert.Equal("http://example.com/games", Application.openedURLs.Single());
	}

	[Fact]
	public void DetailButtonLightsUnderTheMouseAndLaunchesEndurance()
	{
		Start();
		MenuScene.Click("Achievements");
		AchievementDetailButton button = GameObject.Find("LaunchEndurance").GetComponent<AchievementDetailButton>();
		Input.mousePosition = Camera.main.WorldToScreenPoint(Position("LaunchEndurance"));
		Host.Frame();
		Assert.True(button.isMouseOverItem);
		Input.PressMouseButton(0);
		Host.Frame();
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.Equal(1, PlayerPrefs.GetInt("EnduranceMode"));
	}

	[Fact]
	public void CheckboxShowsTheStoredQualityAndAClickFlipsIt()
	{
		Start();
		MenuScene.Click("Options");
		Renderer box = GameObject.Find("HighQuality").renderer;
		Assert.Equal("Checked", box.material.name);
		MenuScene.Click("HighQuality");
		Assert.False(ConfigurationDirector.GetHighQuality());
		Assert.Equal("Unchecked", box.material.name);
		Assert.Contains(Host.played, s => "MenuPress" == s.clip);
	}
}
