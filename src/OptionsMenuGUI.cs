/*
 * Scales its text style's font once in Start and shows itself when OnShowGUI names it. RenderGUI
 * stacks four labelled sliders 40 pixels apart, starting a fifth of the way down. Each goes
 * through PrefSlider, which writes the preference only when the player moves it. Music volume is
 * read before the sliders and again after, so a change made this frame reaches MusicDirector at
 * once.
 */
using UnityEngine;

public class OptionsMenuGUI : MonoBehaviour
{
	public bool isVisible;
	public GUIStyle textStyle;
	
	void Start()
	{
		SkinDirector.PrepareGUIStyle(textStyle);
	}
	
	public void OnShowGUI(string componentName)
	{
		isVisible = ("OptionsMenuGUI" == componentName);
	}
	
	/// <summary>
	/// A labelled slider that stores its value under prefName when the player moves it.
	/// </summary>
	public static void PrefSlider(Rect labelRect, string label, string prefName, float value, float min, float max, GUIStyle style)
	{
		GUI.Label(labelRect, label, style);
		// The slider sits to the right of the label at the same width and height: a label at x 96
		// with width 384 puts the slider at x 480.
		float newValue = GUI.HorizontalSlider(new Rect(labelRect.xMax, labelRect.y, labelRect.width, labelRect.height), value, min, max);
		if (newValue != value)
		{
			PlayerPrefs.SetFloat(prefName, newValue);
		}
	}
	
	public void RenderGUI(float sx, float sy, AspectRatioDirector aspectRatioDirector)
	{
		float music = ConfigurationDirector.GetMusicVolume();
		PrefSlider(new Rect(sx * 0.1f, sy * 0.2f, sx * 0.4f, 30.0f), "SFX Volume", "SFXVolume", ConfigurationDirector.GetSFXVolume(), 0.0f, 1.0f, textStyle);
		PrefSlider(new Rect(sx * 0.1f, sy * 0.2f + 40.0f, sx * 0.4f, 30.0f), "Music Volume", "MusicVolume", music, 0.0f, 1.0f, textStyle);
		PrefSlider(new Rect(sx * 0.1f, sy * 0.2f + 80.0f, sx * 0.4f, 30.0f), "Flash Intensity", "FlashIntensity", ConfigurationDirector.GetFlashIntensity(), 0.0f, 1.0f, textStyle);
		PrefSlider(new Rect(sx * 0.1f, sy * 0.2f + 120.0f, sx * 0.4f, 30.0f), "Speed", "Speed", PlayerPrefs.GetFloat("Speed", 1.0f), 0.5f, 1.5f, textStyle);
		
		if (music != ConfigurationDirector.GetMusicVolume())
		{
			MusicDirector.Get().OnConfigurationUpdated();
		}
	}
}
