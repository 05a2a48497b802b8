using UnityEngine;

/// <summary>
/// A button for each link set on it, opening the link.
/// </summary>
public class MainMenuVeltetroOptions : MonoBehaviour
{
	public bool isVisible;
	public string[] links;
	
	public void OnShowGUI(string componentName)
	{
		isVisible = ("MainMenuVeltetroOptions" == componentName);
	}
	
	public void RenderGUI(float sx, float sy)
	{
		for (int i = 0; i < links.Length; ++i)
		{
			if (GUI.Button(new Rect(sx * 0.25f, sy * 0.3f + i * 50.0f, sx * 0.5f, 40.0f), links[i]))
			{
				Application.OpenURL(links[i]);
			}
		}
	}
}
