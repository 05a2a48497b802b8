using UnityEngine;

/// <summary>
/// Stand-in: this build has no ad network, so no ad is shown and no banner takes room.
/// </summary>
public static class AdDirector
{
	public static void ShowAds()
	{
	}
	
	public static float GetBannerHeight()
	{
		return 0.0f;
	}
	
	public static void LoadLevel(string levelName, int adFrequency)
	{
		Application.LoadLevel(levelName);
	}
}
