/*
 * Keeps one downloaded score array per board in a static table and tracks the download in
 * DownloadStatus. DownloadScores requests every board by its enum name. Report sends each board's
 * locally stored high score.
 */
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// Sends the local best of each board to the platform's score service and keeps the boards it
/// downloads.
/// </summary>
public class GlobalScoreDirector : MonoBehaviour
{
	public static GameCenterStatus DownloadStatus = GameCenterStatus.Unstarted;
	
	private static IScore[][] scores = new IScore[Enum.GetValues(typeof(GameCenterHighScore)).Length][];
	
	public static GlobalScoreDirector Get()
	{
		GlobalScoreDirector dir = (GlobalScoreDirector)FindObjectOfType(typeof(GlobalScoreDirector));
		return (null != dir) ? dir : new GameObject("GlobalScoreDirector").AddComponent<GlobalScoreDirector>();
	}
	
	public static IScore[] GetScores(GameCenterHighScore board)
	{
		// A board that has not loaded yet, or whose load failed, gives an empty array.
		return scores[(int)board] ?? new IScore[0];
	}
	
	public static void DownloadScores()
	{
		DownloadStatus = GameCenterStatus.Downloading;
		int pending = scores.Length;
		foreach (GameCenterHighScore board in Enum.GetValues(typeof(GameCenterHighScore)))
		{
			Social.LoadScores(board.ToString(), loaded =>
			{
				scores[(int)board] = loaded;
				// A failed board sets Failed without counting down pending, so Success can no
				// longer be reached in that download; with four boards, Success needs all four
				// callbacks to return scores.
				if (null == loaded)
				{
					DownloadStatus = GameCenterStatus.Failed;
				}
				else if (0 == --pending && GameCenterStatus.Downloading == DownloadStatus)
				{
					DownloadStatus = GameCenterStatus.Success;
				}
			});
		}
	}
	
	public static void Report()
	{
		foreach (GameCenterHighScore board in Enum.GetValues(typeof(GameCenterHighScore)))
		{
			// Preferences are keyed as HighScore plus the board name, for example HighScoreNormal.
			if (PlayerPrefs.HasKey("HighScore" + board))
			{
				Social.ReportScore(PlayerPrefs.GetInt("HighScore" + board), board.ToString(), success => {});
			}
		}
	}
}
