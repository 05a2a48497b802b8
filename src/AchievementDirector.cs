/*
 * Keeps the game's achievement table, records earned achievements and the options they unlock in
 * PlayerPrefs, and draws a sliding banner when an achievement is first earned. The table is built
 * lazily on first access, with a shorter list for the Lite version, and callers read it by index
 * through the static getters. UnlockAchievement finds the instance on the LevelDirector object,
 * which stores the flag, plays a sound and starts the banner timer that RenderGUI advances from
 * OnGUI. OnConfigurationUpdated pushes changed settings out to balls, the camera director on the
 * same object and the HUD.
 */
using UnityEngine;
using System.Collections.Generic;

public class AchievementDirector : MonoBehaviour
{
	/// <summary>
	/// Root of the HUD, whose meshes are hidden while first-person play is enabled;
	/// OnConfigurationUpdated skips its message to the HUD when this is null.
	/// </summary>
	public Transform hudTransform;
	public GUIStyle uiStyle;
	
	/// <summary>
	/// whiteTex is tinted black for the banner's top 40 pixels, and fadeTex is drawn untinted in
	/// the 40 pixels below it.
	/// </summary>
	public Texture2D whiteTex;
	public Texture2D fadeTex;
	
	public AudioClip sndAchievement;
	
	/// <summary>
	/// Icon and name the banner shows; both are set only when an achievement is earned for the
	/// first time.
	/// </summary>
	private Texture2D achIcon;
	private string achName;
	
	/// <summary>
	/// Seconds the banner has been showing, or -1 when none is active; UnlockAchievementInternal
	/// sets it to 0 and RenderGUI returns it to -1 once it reaches achTimeLimit.
	/// </summary>
	private float achTimer = -1.0f;
	private float achTimeLimit = 15.0f;

	/// <summary>
	/// Name of the full-version entry at index 1, the entry whose unlock is Endurance Mode.
	/// </summary>
	public static string EnhancementAchievementName
	{
		get
		{
			return "Spin Master";
		}
	}
	
	/// <summary>
	/// Compared in UnlockAchievement to decide when StartWithExtraBall is written; it matches the
	/// full-version entry that unlocks Free Extra Ball.
	/// </summary>
	public static string StartWithExtraBallAchievementName
	{
		get
		{
			return "Combo King";
		}
	}
	
	/// <summary>
	/// One table row: the achievement name, the option it unlocks, the PlayerPrefs key holding that
	/// option's setting (empty when there is none), the two menu texts and how the option is
	/// configured.
	/// </summary>
	private class Achievement
	{
		public string Name;
		public string UnlockName;
		public string UnlockPlayerPrefName;
		public string AchievementLockedText;
		public string AchievementUnlockedText;
		public Texture2D Icon;
		public AchievementType AchType;
		
		public Achievement(string name, string unlockName, string unlockPlayerPrefName, string achievementLockedText, string achievementUnlockedText, AchievementType type)
		{
			Name = name;
			UnlockName = unlockName;
			UnlockPlayerPrefName = unlockPlayerPrefName;
			AchievementLockedText = achievementLockedText;
			AchievementUnlockedText = achievementUnlockedText;
			// The icon is looked up under Textures/Achievements by achievement name, so renaming
			// an entry needs a texture of the same name; Resources.Load gives null when none
			// exists.
			Icon = (Texture2D)Resources.Load("Textures/Achievements/" + name);
			AchType = type;
		}
	}

	/// <summary>
	/// Shared by all instances and built once per run, so the Lite check is made only on that first
	/// build.
	/// </summary>
	private static List<Achievement> achievementList = null;
	
	private static List<Achievement> AchievementList
	{
		get
		{
			// Entry order matters: the slider label and in-game helpers below refer to entries by
			// position, so inserting or reordering entries changes which ones they apply to.
			if (null == achievementList)
			{
				achievementList = new List<Achievement> ();

                // The Lite list has 4 entries, sliders at indexes 0 and 3 and toggles at 1 and 2;
                // Combo King here unlocks the trail slider instead of the extra ball.
                if (AchievementDirector.IsLite())
                {
                    achievementList.Add(
                        new Achievement("Centipede Smasher", "Playfield Camera Angle", "GameCameraAngle",
                            "Win the game to earn this achievement.",
                            "Win the game to earn this achievement.",
                            AchievementType.Slider));

                    achievementList.Add(
                        new Achievement("Perfectionist", "Tilt-Free Game Play", "UnlimitedTiltEnabled",
                            "Beat a level without losing a ball to earn this achievement.",
                            "Beat a level without losing a ball to earn this achievement.",
                            AchievementType.Toggle));

                    achievementList.Add(
                        new Achievement("Ricochet", "Super-Multiball", "SuperMultiballEnabled",
                            "Hit two balls spawned during multiball together to earn this achievement.",
                            "Hit two balls spawned during multiball together to earn this achievement.",
                            AchievementType.Toggle));


                    achievementList.Add(
                        new Achievement("Combo King", "Colored Ball Trail", "SuperTrailLength",
                            "Get a 10x combo in a non-boss stage to earn this achievement.",
                            "Get a 10x combo in a non-boss stage to earn this achievement.",
                            AchievementType.Slider));


                }
                else
                {
                    // The full list has 23 entries; the first ten carry an unlock name, and from
                    // index 10 on both the unlock name and the key are empty.
                    achievementList.Add(
                        new Achievement("Centipede Smasher", "Playfield Camera Angle", "GameCameraAngle",
                            "Beat level 5 to earn this achievement.",
                            "Beat level 5 to earn this achievement.",
                            AchievementType.Slider));
				
				    // A Static entry with an unlock name but an empty key: its unlock has no
				    // setting stored under a key from this table.
				    achievementList.Add(
					    new Achievement("Spin Master", "Endurance Mode", "",
					        "Beat level 10 to earn this achievement.",
					        "Beat level 10 to earn this achievement.",
    						AchievementType.Static));
				
				    // Its key is the flag IsFirstPersonPlayEnabled reads for the HUD and the
				    // camera; unlike Perfectionist and Ricochet, UnlockAchievement does not write
				    // this key when the achievement is earned.
				    achievementList.Add(
					    new Achievement("Turretiquette", "Have Camera Follow Ball", "FirstPersonPlayEnabled",
					        "Beat level 15 to earn this achievement.",
					        "Beat level 15 to earn this achievement.",
    						AchievementType.Toggle));
				
				    achievementList.Add(
    					new Achievement("Hyperspace Hero", "Warp to any level", "",
	    					    "Win the game to earn this achievement.",
		    				    "Win the game to earn this achievement.",
			    				AchievementType.Static));

				    achievementList.Add(
					    new Achievement("Perfectionist", "Tilt-Free Game Play", "UnlimitedTiltEnabled",
    					    "Beat a level without losing a ball to earn this achievement.",
	        				"Beat a level without losing a ball to earn this achievement.",
		    				AchievementType.Toggle));
	
				    achievementList.Add(
					    new Achievement("Ricochet", "Super-Multiball", "SuperMultiballEnabled",
    					    "Hit two balls spawned during multiball together to earn this achievement.",
	        				"Hit two balls spawned during multiball together to earn this achievement.",
		    				AchievementType.Toggle));

				    // Same name as StartWithExtraBallAchievementName, so earning it in the full
				    // version writes StartWithExtraBall as 1.
				    achievementList.Add(
					    new Achievement("Combo King", "Free Extra Ball", "StartWithExtraBall",
						    "Get a 10x combo in a non-boss stage to earn this achievement.",
						    "Get a 10x combo in a non-boss stage to earn this achievement.",
						    AchievementType.Toggle));
				
				    // Index 7, the only full-version slider besides index 0; it is labelled Off to
				    // Long and excluded from in-game configuration.
				    achievementList.Add(
					    new Achievement("Loop Roller", "Colored Ball Trail", "SuperTrailLength",
						    "Launch the ball around the playfield twenty times to earn this achievement.",
						    "Launch the ball around the playfield twenty times to earn this achievement.",
	                        AchievementType.Slider));
				
	                achievementList.Add(
		                new Achievement("5 Run", "Warp to any boss run alpha level", "",
    					    "Win the game in Boss Run Alpha mode to earn this achievement.",
	    					"Win the game in Boss Run Alpha mode to earn this achievement.",
		    				AchievementType.Static));
	
	                achievementList.Add(
		                new Achievement("10 Run", "Warp to any boss run bravo level", "",
			    				"Win the game in Boss Run Bravo mode to earn this achievement.",
				    			"Win the game in Boss Run Bravo mode to earn this achievement.",
					    		AchievementType.Static));

				    achievementList.Add(
					    new Achievement("Multiball", "", "",
						    "Get the multiball enhancement to earn this achievement.",
						    "Get the multiball enhancement to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("Replay", "", "",
						    "Get the replay enhancement to earn this achievement.",
						    "Get the replay enhancement to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("Furyball", "", "",
						    "Get the furyball enhancement to earn this achievement.",
						    "Get the furyball enhancement to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("Jackpot", "", "",
						    "Get the jackpot to earn this achievement.",
						    "Get the jackpot to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("Jumbo Ball", "", "",
						    "Get the jumbo enhancement to earn this achievement.",
						    "Get the jumbo enhancement to earn this achievement.",
						    AchievementType.Static));

				    achievementList.Add(
					    new Achievement("5x Multiplier", "", "",
						    "Get the 5x multiplier enhancement to earn this achievement.",
						    "Get the 5x multiplier enhancement to earn this achievement.",
						    AchievementType.Static));

				    achievementList.Add(
					    new Achievement("Jumbo Fury", "", "",
						    "Get the jumbo fury enhancement to earn this achievement.",
						    "Get the jumbo fury enhancement to earn this achievement.",
						    AchievementType.Static));

				    achievementList.Add(
					    new Achievement("2x Jackpot", "", "",
						    "Get the 2x jackpot to earn this achievement.",
						    "Get the 2x jackpot to earn this achievement.",
						    AchievementType.Static));

				    achievementList.Add(
					    new Achievement("Mystery", "", "",
						    "Unlock the Mystery enhancement to earn this achievement",
						    "Unlock the Mystery enhancement to earn this achievement",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("10K Points", "", "",
						    "Score at least 10,000 points to earn this achievement.",
    						"Score at least 10,000 points to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("50K Points", "", "",
						    "Score at least 50,000 points to earn this achievement.",
    						"Score at least 50,000 points to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("100K Points", "", "",
						    "Score at least 100,000 points to earn this achievement.",
    						"Score at least 100,000 points to earn this achievement.",
						    AchievementType.Static));
				
				    achievementList.Add(
					    new Achievement("500K Points", "", "",
						    "Score at least 500,000 points to earn this achievement.",
    						"Score at least 500,000 points to earn this achievement.",
						    AchievementType.Static));
                }
			}
			
			return achievementList;
		}
	}
	
	/// <summary>
	/// The result also chooses which index positions the slider-label and in-game helpers treat as
	/// special.
	/// </summary>
	public static bool IsLite()
	{
		return FeatureVersionType.LITE == FeatureDirector.Version;
	}
	
	public static int GetAchievementCount()
	{
		return AchievementList.Count;
	}
	
	/// <summary>
	/// Counts entries whose ACH_ flag is set; in the editor HasAchievement is always true, so there
	/// this equals the total.
	/// </summary>
	public static int GetEarnedAchievementCount()
	{
		int count = 0;
		int total = GetAchievementCount();
		for (int i = 0; i < total; ++i)
		{
			if (HasAchievement(GetAchievementName(i)))
			{
				++count;
			}
		}
		
		return count;
	}
	
	/// <summary>
	/// Counts earned entries that have a setting to change: Static entries are skipped, and with
	/// inGame true so are those CanConfigureInGame rejects. With everything earned the full version
	/// gives 6 (indexes 0, 2, 4, 5, 6, 7), or 5 in game since index 7 drops out; Lite gives 4, or 3
	/// in game.
	/// </summary>
	public static int GetConfigurableAchievementCount(bool inGame)
	{
		int total = GetAchievementCount();
		int configurableCount = 0;
		for (int i = 0; i < total; ++i)
		{
			if (AchievementType.Static == GetAchievementType(i))
			{
				continue;
			}
			
			if (!HasAchievement(GetAchievementName(i)))
			{
				continue;
			}
			
			if (inGame && !CanConfigureInGame(i))
			{
				continue;
			}
			
			++configurableCount;
		}
		
		return configurableCount;
	}
	
	/// <summary>
	/// Each index getter returns an empty value (empty string, null or Static) for an index at or
	/// past the end of the list rather than throwing.
	/// </summary>
	public static string GetAchievementName(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].Name : string.Empty;
	}
	
	public static string GetUnlockName(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].UnlockName : string.Empty;
	}
	
	public static string GetUnlockPlayerPrefName(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].UnlockPlayerPrefName : string.Empty;
	}
	
	public static string GetAchievementLockedText(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].AchievementLockedText : string.Empty;
	}
	
	public static string GetAchievementUnlockedText(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].AchievementUnlockedText : string.Empty;
	}
	
	public static Texture2D GetAchievementIcon(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].Icon : null;
	}
	
	/// <summary>
	/// Out-of-range indexes report Static, so GetConfigurableAchievementCount skips them.
	/// </summary>
	public static AchievementType GetAchievementType(int i)
	{
		return (i < AchievementList.Count) ? AchievementList[i].AchType : AchievementType.Static;
	}
	
	/// <summary>
	/// Low-end slider labels keyed by list position: Lite indexes 0 and 3 and full indexes 0 and 7,
	/// which are exactly the Slider entries of each list; every other index gets an empty string.
	/// </summary>
	public static string GetUnlockSliderMinLabel(int i)
	{
		if (IsLite())
		{
			switch (i)
			{
			case 0:
				return "Off";
			case 3:
				return "Off";
			default:
				break;
			}
		}
		else
		{
			switch (i)
			{
			case 0:
				return "Off";
			case 7:
				return "Off";
			default:
				break;
			}
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// High-end labels for the same two positions: Low for the camera angle entry and Long for the
	/// trail entry.
	/// </summary>
	public static string GetUnlockSliderMaxLabel(int i)
	{
		if (IsLite())
		{
			switch (i)
			{
			case 0:
				return "Low";
			case 3:
				return "Long";
			default:
				break;
			}
		}
		else
		{
			switch (i)
			{
			case 0:
				return "Low";
			case 7:
				return "Long";
			default:
				break;
			}
		}
		
		return string.Empty;
	}
	
	/// <summary>
	/// Only the trail-slider entry (Lite index 3, full index 7) is barred from in-game
	/// configuration; every other index, out-of-range ones included, returns true.
	/// </summary>
	public static bool CanConfigureInGame(int i)
	{
		bool ret = true;
		if (IsLite())
		{
    		switch (i)
	    	{
		    case 3:
			    ret = false;
			    break;
    		default:
	    		break;
		    }
		}
		else
		{
    		switch (i)
	    	{
		    case 7:
			    ret = false;
			    break;
    		default:
	    		break;
		    }
		}
		
		return ret;
	}
	
	/// <summary>
	/// An achievement is stored as ACH_ plus its name, with any nonzero value meaning earned; in
	/// the editor every achievement counts as earned whatever is stored.
	/// </summary>
	public static bool HasAchievement(string name)
	{
		if (Application.isEditor)
		{
			return true;
		}
		
		return (0 == PlayerPrefs.GetInt("ACH_" + name, 0)) ? false : true;
	}
	
	/// <summary>
	/// These option getters read the table's keys directly, and a missing key reads as off or 0.
	/// </summary>
	public static bool IsFirstPersonPlayEnabled()
	{
		return (0 == PlayerPrefs.GetInt("FirstPersonPlayEnabled", 0)) ? false : true;
	}
	
	/// <summary>
	/// Stored slider value; CameraDirector uses it as the blend factor between the flat and the
	/// tilted view.
	/// </summary>
	public static float GetCameraTiltAngle()
	{
		return PlayerPrefs.GetFloat("GameCameraAngle", 0.0f);
	}
	
	public static bool GetStartWithExtraBall()
	{
		return (0 == PlayerPrefs.GetInt("StartWithExtraBall", 0)) ? false : true;
	}
	
	public static bool IsSuperMultiballEnabled()
	{
		return (0 == PlayerPrefs.GetInt("SuperMultiballEnabled", 0)) ? false : true;
	}
	
	public static float GetSuperTrailLength()
	{
		return PlayerPrefs.GetFloat("SuperTrailLength", 0.0f);
	}
	
	public static bool IsUnlimitedTiltEnabled()
	{
		return (0 == PlayerPrefs.GetInt("UnlimitedTiltEnabled", 0)) ? false : true;
	}

	/// <summary>
	/// Applies the stored first-person setting to the HUD before the first frame.
	/// </summary>
	void Start()
	{
		ToggleUIVisibilities();
		SkinDirector.PrepareGUIStyle(uiStyle);
	}
	
	/// <summary>
	/// Run after settings change; each receiver re-reads PlayerPrefs itself, and
	/// DontRequireReceiver lets tagged balls without a handler pass silently.
	/// </summary>
	public void OnConfigurationUpdated()
	{
		// Notify all balls
		GameObject[] balls = GameObject.FindGameObjectsWithTag("Ball");
		foreach (GameObject ball in balls)
		{
			ball.SendMessage("OnAchievementsUpdated", null, SendMessageOptions.DontRequireReceiver);
		}
		
		Component camDirector = gameObject.GetComponent<CameraDirector>();
		if (null != camDirector)
		{
			camDirector.SendMessage("OnAchievementsUpdated", null, SendMessageOptions.DontRequireReceiver);
		}
		
		ToggleUIVisibilities();
		if (null != hudTransform)
		{
			hudTransform.SendMessage("OnAchievementsUpdated", null, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	private void ToggleUIVisibilities()
	{
		// HUD meshes are shown while first-person play is off and hidden while it is on; both
		// flags passed to ShowMeshRecurse carry that same value.
		bool reverseToggle = IsFirstPersonPlayEnabled() ? false : true;
		MeshDirector.ShowMeshRecurse(hudTransform, reverseToggle, reverseToggle);
	}

	/// <summary>
	/// Finds the AchievementDirector on the LevelDirector object to record the achievement and show
	/// the banner, then writes any option the achievement switches on by itself. These option keys
	/// are written on every call, even for an achievement already earned.
	/// </summary>
	public static void UnlockAchievement(string achievementName)
	{
		GameObject levelGo = GameObject.Find("LevelDirector");
		AchievementDirector achDir = levelGo.GetComponent<AchievementDirector>();
		achDir.UnlockAchievementInternal(achievementName);
		
		// In Lite, Combo King skips this branch and matches neither name below, so no key is
		// written for it here.
		if (StartWithExtraBallAchievementName == achievementName && !IsLite())
		{
			PlayerPrefs.SetInt("StartWithExtraBall", 1);
		}
		else if ("Perfectionist" == achievementName)
		{
			PlayerPrefs.SetInt("UnlimitedTiltEnabled", 1);
		}
		else if ("Ricochet" == achievementName)
		{
			PlayerPrefs.SetInt("SuperMultiballEnabled", 1);
		}
	}
	
	/// <summary>
	/// Only a first unlock has any effect: when the ACH_ flag is already nonzero there is no sound,
	/// no write and no banner.
	/// </summary>
	public void UnlockAchievementInternal(string achievementName)
	{
		if (0 == PlayerPrefs.GetInt("ACH_" + achievementName, 0))
		{
			SFXDirector.Play(sndAchievement, Vector3.zero, 1.0f);
			// Don't overwrite an achievement
			PlayerPrefs.SetInt("ACH_" + achievementName, 1);
			// Cache these here to avoid repeated resource lookups
			achIcon = (Texture2D)Resources.Load("Textures/Achievements/" + achievementName);
			achName = achievementName;
			// Starting the timer at 0 makes RenderGUI draw the banner on its next call.
			achTimer = 0.0f;
		}
	}
	
	void OnGUI()
	{
		RenderGUI(Screen.width, Screen.height);
	}

	/// <summary>
	/// Draws the banner across width sx while achTimer runs, adding the frame time on each call.
	/// The 80-pixel group slides down during the first 2 seconds and back up during the last 2: at
	/// 0 s the offset is -80 (fully above the screen), at 1 s -40, from 2 s to 13 s 0, at 14 s -40,
	/// and at 15 s the timer returns to -1 and nothing is drawn.
	/// </summary>
	public void RenderGUI(float sx, float sy)
	{
		if (achTimer >= 0.0f)
		{
			achTimer += Time.deltaTime;
			
			if (achTimer >= achTimeLimit)
			{
				achTimer = -1.0f;
				return;
			}
			
			float offsetT = 0.0f;
			if (achTimer < 2.0f)
			{
				offsetT = -40.0f * (2.0f - achTimer);
			}
			else if (achTimer > (achTimeLimit - 2.0f))
			{
				offsetT = -40.0f * (achTimer - (achTimeLimit - 2.0f));
			}
			
			GUI.BeginGroup(new Rect(0, offsetT, sx, 80.0f));
			
			GUI.color = Color.black;
			GUI.DrawTexture(new Rect(0, 0, sx, 40.0f), whiteTex);
			
			GUI.color = Color.white;
			GUI.DrawTexture(new Rect(0, 40.0f, sx, 40.0f), fadeTex);
			GUI.DrawTexture(new Rect(10.0f, 10.0f, 60.0f, 60.0f), achIcon);
			
			// The text sits to the right of the 60-pixel icon, with the achievement name on a
			// second line under the heading.
			GUI.Label(new Rect(90, 10.0f, sx - 100.0f, 60.0f), "Achievement Earned:\n" + achName, uiStyle);
			
			GUI.EndGroup();
		}
	}
}
