using UnityEngine;

/// <summary>
/// Sits on the "LevelDirector" object beside AchievementDirector, ConfigurationDirector and
/// CameraDirector, and moves the run from level to level.
/// </summary>
public class LevelDirector : MonoBehaviour
{
	public static LevelDirector Get()
	{
		GameObject go = GameObject.Find("LevelDirector");
		return (null != go) ? go.GetComponent<LevelDirector>() : null;
	}
	
	public static void EnableRecurse(Transform t, bool on)
	{
		MeshDirector.ShowMeshRecurse(t, on, on);
	}
	
	public static void ResetLevelPlayerPrefs()
	{
		PlayerPrefs.SetInt("BallsLostInLevel", 0);
	}
	
	void Start()
	{
		GetComponent<ConfigurationDirector>().OnConfigurationUpdated();
	}
	
	void LateUpdate()
	{
		CameraDirector cam = GetComponent<CameraDirector>();
		if (cam.isFirstPersonPlayEnabled)
		{
			cam.GoToRestingPosition();
		}
	}
	
	public void OnDetonation()
	{
		GetComponent<CameraDirector>().Shake();
	}
	
	public void OnLoopProgressMax()
	{
		BallBoosterManager.Get().levelProgress.PerformStep();
	}
	
	/// <summary>
	/// Past the final level the run is over: the save is deleted and the main menu loaded.
	/// </summary>
	public void StartNextLevel()
	{
		int level = PlayerPrefs.GetInt("NextLevel", 1) + 1;
		if (level > ConfigurationDirector.GetFinalLevel())
		{
			SaveGameDirector.DeleteSavedGame();
			AdDirector.LoadLevel("MainMenu", 6);
			return;
		}
		
		PlayerPrefs.SetInt("NextLevel", level);
		SaveGameDirector.SaveGame(level);
		ResetLevelPlayerPrefs();
		AdDirector.LoadLevel("Game", 6);
	}
}
