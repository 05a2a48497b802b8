using UnityEngine;

public class Player : MonoBehaviour
{
	public bool isTilting;
	public int score;
	public Renderer[] bonusLetters;
	public float replayTimeRemaining;
	
	/// <summary>
	/// The best score of the current game type's board is kept in "HighScore" plus the board, and
	/// flagged for the main menu to submit.
	/// </summary>
	public void AddScoreAnimated(string label, int points, Vector3 at, Color color, float totalTime)
	{
		score += points;
		string key = "HighScore" + (GameCenterHighScore)ConfigurationDirector.GetCurrentGameType();
		if (score > PlayerPrefs.GetInt(key, 0))
		{
			PlayerPrefs.SetInt(key, score);
			PlayerPrefs.SetInt("MainMenuSubmitScores", 1);
		}
		EarnedPointsTextDirector.Get().ShowPoints((null != label) ? label + " " + points : points.ToString(), at, color, totalTime);
	}
	
	/// <summary>
	/// The lit letters move one place in the direction given, the last wrapping round to the first.
	/// </summary>
	public void ShiftBonusLetters(int direction)
	{
		int count = bonusLetters.Length;
		bool[] lit = new bool[count];
		for (int i = 0; i < count; ++i)
		{
			lit[(i + direction + count) % count] = bonusLetters[i].enabled;
		}
		for (int i = 0; i < count; ++i)
		{
			bonusLetters[i].enabled = lit[i];
		}
	}
	
	public void EnableTimedReplay(int seconds)
	{
		replayTimeRemaining = seconds;
	}
	
	void Update()
	{
		if (replayTimeRemaining > 0.0f)
		{
			replayTimeRemaining = Mathf.Max(0.0f, replayTimeRemaining - Time.deltaTime);
		}
	}
}
