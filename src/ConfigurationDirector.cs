/*
 * Reads player settings from PlayerPrefs with defaults and derives game rules from them: game
 * type, final level, starting balls, quality and platform-dependent rendering values. Most members
 * are static and can be called from anywhere. OnConfigurationUpdated, run on an instance after
 * settings change, updates music, switches the playfield and bonus meshes by quality, notifies
 * balls, sets the scene light and may start the score download.
 */
using UnityEngine;

public class ConfigurationDirector : MonoBehaviour
{
	public Transform playfield3D;
	public Transform playfield2D;
	public Transform bonus3D;
	public Transform bonus2D;
	
	public Light sceneLight;
	
	/// <summary>
	/// Sets renderer visibility recursively under t, leaving the renderer named BallLaunchHead
	/// untouched while still visiting its children; a null t is ignored.
	/// </summary>
	private void ShowMesh(Transform t, bool v)
	{
		if (null == t)
		{
			return;
		}
		
		if (null != t.renderer)
		{
			if (t.name != "BallLaunchHead")
			{
				t.renderer.enabled = v;
			}
		}
		
		foreach (Transform c in t)
		{
			ShowMesh(c, v);
		}
	}
	
	public static bool IsMobile()
	{
		return (RuntimePlatform.IPhonePlayer == Application.platform || RuntimePlatform.Android == Application.platform);
	}
	
	public static int GetDefaultHighQuality()
	{
		return 1;
	}
	
	public static bool GetHighQuality()
	{
		return (0 == PlayerPrefs.GetInt("HighQuality", GetDefaultHighQuality())) ? false : true;
	}
	
	public static int GetDefaultPauseOnRestore()
	{
		return 1;
	}
	
	public static bool GetPauseOnRestore()
	{
		return (0 == PlayerPrefs.GetInt("PauseOnRestore", GetDefaultPauseOnRestore())) ? false : true;
	}
	
	public static bool GetMultiLightAllowed()
	{
		if (IsMobile())
		{
			return false;
		}
		return GetHighQuality();
	}
	
	public static float GetGameSpeed()
	{
	    // The stored speed is scaled by 1.1, so the default 1.0 gives 1.1.
	    return PlayerPrefs.GetFloat("Speed", 1.0f) * 1.1f;
	}

	public static bool GetFlipperMeshAllowed()
	{
		if (IsMobile())
		{
			return false;
		}
		
		return true;
	}
	
	public static MenuItemGameDifficulty GetCurrentDifficulty()
	{
		// The stored integer is cast straight to the enum, with a default of Easy.
		return (MenuItemGameDifficulty)PlayerPrefs.GetInt("Difficulty", (int)MenuItemGameDifficulty.Easy);
	}
	
	public static GameType GetCurrentGameType()
	{
		// Endurance takes precedence over the boss runs; BossRunMode 1 is Alpha, 2 is Bravo and
		// any other value is Normal.
		if (0 != PlayerPrefs.GetInt("EnduranceMode", 0))
        {
			return GameType.Endurance;
		}
		else if (1 == PlayerPrefs.GetInt("BossRunMode", 0))
		{
			return GameType.BossRunAlpha;
		}
		else if (2 == PlayerPrefs.GetInt("BossRunMode", 0))
		{
			return GameType.BossRunBravo;
		}
		else
		{
			return GameType.Normal;
		}
	}

	public static bool InBossRunMode()
	{
		GameType type = GetCurrentGameType();
		return (GameType.BossRunAlpha == type || GameType.BossRunBravo == type) ? true : false;
	}
	
	public static int GetFinalLevel()
	{
		// Boss Run Alpha ends at level 5 and Bravo at 10 in either version; otherwise Lite ends at
		// 5, Easy at 10 and every other difficulty at 20.
		GameType gameType = GetCurrentGameType();
		
		if (GameType.BossRunAlpha == gameType)
		{
			return 5;
		}
		else if (GameType.BossRunBravo == gameType)
		{
			return 10;
		}
		else if (FeatureVersionType.LITE == FeatureDirector.Version)
		{
			return 5;
		}
		else
		{
			MenuItemGameDifficulty diff = GetCurrentDifficulty();
			if (MenuItemGameDifficulty.Easy == diff)
			{
				return 10;
			}
			else
			{
				return 20;
			}
		}
	}
	
	public static int GetStartingBallCount()
	{
		// Endurance starts with 1 ball and both boss runs with 2; other games go by difficulty:
		// Easy 6, Normal 5, Hard 4 and any other value 1.
		if (GetCurrentGameType() == GameType.Endurance)
		{
			return 1;
		}
		else if (GetCurrentGameType() == GameType.BossRunAlpha)
		{
			return 2;
		}
		else if (GetCurrentGameType() == GameType.BossRunBravo)
		{
			return 2;
		}
		
        MenuItemGameDifficulty diff = GetCurrentDifficulty();
        if (MenuItemGameDifficulty.Easy == diff)
        {
			return 6;
		}
		else if (MenuItemGameDifficulty.Normal == diff)
		{
			return 5;
		}
		else if (MenuItemGameDifficulty.Hard == diff)
		{
			return 4;
		}
		else
		{
			return 1;
		}
	}
	
	public static float GetSFXVolume()
	{
		return PlayerPrefs.GetFloat("SFXVolume", 1.0f);
	}
	
	public static float GetMusicVolume()
	{
		return PlayerPrefs.GetFloat("MusicVolume", 0.5f);
	}

	public static float GetFlashIntensity()
	{
		return PlayerPrefs.GetFloat("FlashIntensity", 1.0f);
	}

	public static float GetGlobalBackgroundBrightness()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.Android)
		{
			return 3.0f;
		}
		else
		{
			return 1.0f;
	    }
	}
	
	public static float GetWireframeThickness()
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer ||
		    Application.platform == RuntimePlatform.Android)
		{
			// On mobile, screens wider than 320 pixels get a 2-pixel line.
			if (Screen.width > 320)
			{
				// Retina
				return 2.0f;
			}
			else
			{
				return 1.0f;
			}
		}
		else
		{
			return 1.5f;
		}
	}
	
	public static bool CanShowRankInGame(GameCenterHighScore type)
	{
		// True only when the score download has succeeded and the CanShowRankInGame preference,
		// which defaults to 1, is positive.
		if (GameCenterStatus.Success == GlobalScoreDirector.DownloadStatus &&
		    PlayerPrefs.GetInt("CanShowRankInGame", 1) > 0)
		{
			return true;
		}
		
		return false;
	}

    public void OnConfigurationUpdated()
	{
		if (Application.isEditor)
		{
			Debug.Log("in ConfigurationDirector.OnConfigurationUpdated");
		}
		
		MusicDirector musicDir = MusicDirector.Get();
		musicDir.OnConfigurationUpdated();
		
		bool high = GetHighQuality();
		if (high)
		{
			Debug.Log("Rendering in HIGH quality");
		}
		else
		{
			Debug.Log("Rendering in LOW quality");
		}
		
		// High quality shows the 3D playfield and bonus meshes and hides their 2D versions; low
		// quality does the reverse.
		ShowMesh(playfield3D, high);
		if (null != playfield2D)
		{
        	playfield2D.renderer.enabled = high ? false : true;
        }
        
        GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		foreach (GameObject ball in balls)
		{
			ball.SendMessage("OnConfigurationUpdated", null, SendMessageOptions.DontRequireReceiver);
		}

		ShowMesh(bonus3D, high);
        ShowMesh(bonus2D, high ? false : true);
		
		// The single scene light is on only when multiple lights are not allowed, which is always
		// so on mobile.
		if (null != sceneLight)
		{
			if (GetMultiLightAllowed())
			{
				sceneLight.enabled = false;
			}
			else
			{
				sceneLight.enabled = true;
			}
		}
		
		// The score download starts only in the Game scene, when it has not been started yet and
		// in-game rank display is on.
		if ("Game" == Application.loadedLevelName && 
		    GameCenterStatus.Unstarted == GlobalScoreDirector.DownloadStatus &&
		    PlayerPrefs.GetInt("CanShowRankInGame", 1) > 0)
		{
			GlobalScoreDirector.DownloadScores();
		}
	}
}
