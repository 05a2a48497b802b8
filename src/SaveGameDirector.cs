using UnityEngine;

/// <summary>
/// One saved game: the level to continue from and the difficulty it was played at.
/// </summary>
public static class SaveGameDirector
{
	public static bool IsSavedGameValid()
	{
		return PlayerPrefs.GetInt("SavedGameLevel", 0) > 0;
	}
	
	public static void SaveGame(int levelID)
	{
		PlayerPrefs.SetInt("SavedGameLevel", levelID);
		PlayerPrefs.SetInt("SavedGameDifficulty", (int)ConfigurationDirector.GetCurrentDifficulty());
	}
	
	public static void DeleteSavedGame()
	{
		PlayerPrefs.DeleteKey("SavedGameLevel");
		PlayerPrefs.DeleteKey("SavedGameDifficulty");
	}
	
	public static int GetLevelID()
	{
		return PlayerPrefs.GetInt("SavedGameLevel", 0);
	}
	
	public static MenuItemGameDifficulty GetDifficulty()
	{
		return (MenuItemGameDifficulty)PlayerPrefs.GetInt("SavedGameDifficulty", (int)MenuItemGameDifficulty.Easy);
	}
}
