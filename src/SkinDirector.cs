using UnityEngine;

/// <summary>
/// GUI fonts are laid out for a 320-pixel-high screen and scaled to the real one.
/// </summary>
public static class SkinDirector
{
	private static float fontScale = 0.0f;
	
	public static void CorrectFontSizes()
	{
		if (0.0f == fontScale)
		{
			fontScale = Screen.height / 320.0f;
		}
	}
	
	public static void PrepareGUIStyle(GUIStyle style)
	{
		CorrectFontSizes();
		style.fontSize = (int)(style.fontSize * fontScale);
	}
}
