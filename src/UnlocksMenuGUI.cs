/*
 * Scales its text style in Start and shows itself when OnShowGUI names it. RenderGUI walks every
 * achievement and draws a row only for earned ones that are not Static. Toggle types get a
 * checkbox stored as 0 or 1, and the rest get a 0-to-1 PrefSlider with min and max captions under
 * it.
 */
using UnityEngine;

/// <summary>
/// The options that earned achievements unlock: a toggle or a slider each.
/// </summary>
public class UnlocksMenuGUI : MonoBehaviour
{
	public bool isVisible;
	public GUIStyle textStyle;
	
	void Start()
	{
		SkinDirector.PrepareGUIStyle(textStyle);
	}
	
	public void OnShowGUI(string componentName)
	{
		isVisible = ("UnlocksMenuGUI" == componentName);
	}
	
	public void RenderGUI(float sx, float sy, AspectRatioDirector aspectRatioDirector)
	{
		float y = sy * 0.2f;
		for (int i = 0; i < AchievementDirector.GetAchievementCount(); ++i)
		{
			AchievementType type = AchievementDirector.GetAchievementType(i);
			// Static achievements unlock no option, and unearned ones show nothing.
			if (AchievementType.Static == type || !AchievementDirector.HasAchievement(AchievementDirector.GetAchievementName(i)))
			{
				continue;
			}
			
			string prefName = AchievementDirector.GetUnlockPlayerPrefName(i);
			if (AchievementType.Toggle == type)
			{
				bool on = (0 != PlayerPrefs.GetInt(prefName, 0));
				if (on != GUI.Toggle(new Rect(sx * 0.1f, y, sx * 0.8f, 30.0f), on, AchievementDirector.GetUnlockName(i)))
				{
					// GUI.Toggle returns the new state, so a difference means a click, and the
					// stored flag flips.
					PlayerPrefs.SetInt(prefName, on ? 0 : 1);
				}
			}
			else
			{
				OptionsMenuGUI.PrefSlider(new Rect(sx * 0.1f, y, sx * 0.4f, 30.0f), AchievementDirector.GetUnlockName(i), prefName, PlayerPrefs.GetFloat(prefName, 0.0f), 0.0f, 1.0f, textStyle);
				GUI.Label(new Rect(sx * 0.5f, y + 30.0f, sx * 0.1f, 20.0f), AchievementDirector.GetUnlockSliderMinLabel(i), textStyle);
				GUI.Label(new Rect(sx * 0.8f, y + 30.0f, sx * 0.1f, 20.0f), AchievementDirector.GetUnlockSliderMaxLabel(i), textStyle);
				// Slider rows take 60 pixels in all, leaving room for the captions at y + 30;
				// toggle rows take 40.
				y += 20.0f;
			}
			y += 40.0f;
		}
	}
}
