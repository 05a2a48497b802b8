/*
 * Scales its text style in Start and shows itself when OnShowGUI names it. A fifth of the way
 * down, RenderGUI draws the local best stored under "HighScore" plus the board's name, which is
 * the key Player writes. Below that it draws one 30-pixel row per score GlobalScoreDirector
 * returns for the board.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

/// <summary>
/// One board at a time: the local best, then the downloaded scores.
/// </summary>
public class ScoresMenuGUI : MonoBehaviour
{
	public bool isVisible;
	public GUIStyle textStyle;
	public GameCenterHighScore scoreType;
	
	void Start()
	{
		SkinDirector.PrepareGUIStyle(textStyle);
	}
	
	public void OnShowGUI(string componentName)
	{
		isVisible = ("ScoresMenuGUI" == componentName);
	}
	
	public void RenderGUI(float sx, float sy, AspectRatioDirector aspectRatioDirector)
	{
		float y = sy * 0.2f;
		GUI.Label(new Rect(sx * 0.1f, y, sx * 0.8f, 30.0f), scoreType + " best: " + PlayerPrefs.GetInt("HighScore" + scoreType, 0), textStyle);
		foreach (IScore score in GlobalScoreDirector.GetScores(scoreType))
		{
			y += 30.0f;
			GUI.Label(new Rect(sx * 0.1f, y, sx * 0.8f, 30.0f), score.rank + ". " + score.userID + " " + score.value, textStyle);
		}
	}
}
