using UnityEngine;
using Xunit;

public class AchievementTests : EngineTest
{
#if LITE
	[Fact]
	public void LiteTableHasFourEntriesWithSlidersAtZeroAndThree()
	{
		Assert.Equal(4, AchievementDirector.GetAchievementCount());
		Assert.Equal("Combo King", AchievementDirector.GetAchievementName(3));
		Assert.Equal("SuperTrailLength", AchievementDirector.GetUnlockPlayerPrefName(3));
		Assert.Equal("Low", AchievementDirector.GetUnlockSliderMaxLabel(0));
		Assert.Equal("Long", AchievementDirector.GetUnlockSliderMaxLabel(3));
		Assert.False(AchievementDirector.CanConfigureInGame(3));
		Assert.True(AchievementDirector.CanConfigureInGame(7));
	}
#else
	[Fact]
	public void FullTableKeepsTheOrderItsIndicesRelyOn()
	{
		Assert.Equal(23, AchievementDirector.GetAchievementCount());
		Assert.Equal("Centipede Smasher", AchievementDirector.GetAchievementName(0));
		Assert.Equal("Loop Roller", AchievementDirector.GetAchievementName(7));
		Assert.Equal("5 Run", AchievementDirector.GetAchievementName(8));
		Assert.Equal("500K Points", AchievementDirector.GetAchievementName(22));
		Assert.Equal("Have Camera Follow Ball", AchievementDirector.GetUnlockName(2));
		Assert.Equal("FirstPersonPlayEnabled", AchievementDirector.GetUnlockPlayerPrefName(2));
		Assert.Equal("Beat level 10 to earn this achievement.", AchievementDirector.GetAchievementLockedText(1));
		Assert.Equal(AchievementType.Static, AchievementDirector.GetAchievementType(1));
		Assert.Equal(AchievementType.Slider, AchievementDirector.GetAchievementType(7));
		Assert.Equal("Off", AchievementDirector.GetUnlockSliderMinLabel(7));
		Assert.Equal("Long", AchievementDirector.GetUnlockSliderMaxLabel(7));
		Assert.Equal("Low", AchievementDirector.GetUnlockSliderMaxLabel(0));
		Assert.Equal("", AchievementDirector.GetUnlockSliderMaxLabel(3));
		Assert.False(AchievementDirector.CanConfigureInGame(7));
		Assert.True(AchievementDirector.CanConfigureInGame(3));
		Assert.Equal("Textures/Achievements/Replay", AchievementDirector.GetAchievementIcon(11).name);
	}

	[Fact]
	public void CountsFollowTheEarnedPrefs()
	{
		Assert.Equal(0, AchievementDirector.GetEarnedAchievementCount());
		Assert.Equal(0, AchievementDirector.GetConfigurableAchievementCount(false));
		for (int i = 0; i < AchievementDirector.GetAchievementCount(); ++i)
		{
			PlayerPrefs.SetInt("ACH_" + AchievementDirector.GetAchievementName(i), 1);
		}
		Assert.Equal(23, AchievementDirector.GetEarnedAchievementCount());
		Assert.Equal(6, AchievementDirector.GetConfigurableAchievementCount(false));
		Assert.Equal(5, AchievementDirector.GetConfigurableAchievementCount(true));
	}
#endif

	[Fact]
	public void AnIndexPastTheEndIsEmptyStaticAndConfigurable()
	{
		int end = AchievementDirector.GetAchievementCount();
		Assert.Equal("", AchievementDirector.GetAchievementName(end));
		Assert.Equal("", AchievementDirector.GetUnlockName(end));
		Assert.Equal("", AchievementDirector.GetAchievementUnlockedText(end));
		Assert.Null(AchievementDirector.GetAchievementIcon(end));
		Assert.Equal(AchievementType.Static, AchievementDirector.GetAchievementType(end));
		Assert.True(AchievementDirector.CanConfigureInGame(end));
	}

	[Fact]
	public void EverythingIsEarnedInTheEditorAndAnyNonzeroPrefElsewhere()
	{
		Assert.False(AchievementDirector.HasAchievement("Replay"));
		PlayerPrefs.SetInt("ACH_Replay", 2);
		Assert.True(AchievementDirector.HasAchievement("Replay"));
		Application.isEditor = true;
		Assert.True(AchievementDirector.HasAchievement("Jackpot"));
	}

	[Fact]
	public void UnlockStoresPrefsPlaysOnceAndSlidesTheBannerInAndOut()
	{
		GameScene.Build();
		Host.Frame();
		AchievementDirector.UnlockAchievement("Combo King");
		AchievementDirector.UnlockAchievement("Combo King");
		AchievementDirector.UnlockAchievement("Perfectionist");
		AchievementDirector.UnlockAchievement("Ricochet");
		Assert.True(AchievementDirector.HasAchievement("Combo King"));
		Assert.Equal(!AchievementDirector.IsLite(), AchievementDirector.GetStartWithExtraBall());
		Assert.True(AchievementDirector.IsUnlimitedTiltEnabled());
		Assert.True(AchievementDirector.IsSuperMultiballEnabled());
		Assert.Equal(3, Host.played.FindAll(s => "Achievement" == s.clip).Count);

		Host.Frames(50);
		Assert.Equal(-30.0f, Host.drawn.Find(d => "Achievement Earned:\nRicochet" == d.text).rect.y, 1);
		Host.Frames(50);
		Assert.Equal(10.0f, Host.drawn.Find(d => "Achievement Earned:\nRicochet" == d.text).rect.y, 1);
		Host.Frames(650);
		Assert.False(Drawn("Achievement Earned:\nRicochet"));
	}

	[Fact]
	public void ConfigurationUpdateShowsTheHudOnlyWithoutCameraFollow()
	{
		GameScene.Build();
		Host.Frame();
		Renderer hud = GameObject.Find("HUD").renderer;
		Assert.True(hud.enabled);
		PlayerPrefs.SetInt("FirstPersonPlayEnabled", 1);
		LevelDirector.Get().SendMessage("OnConfigurationUpdated");
		Assert.False(hud.enabled);
		Assert.True(LevelDirector.Get().GetComponent<CameraDirector>().isFirstPersonPlayEnabled);
	}
}
