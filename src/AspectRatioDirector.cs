/*
 * Computes the largest 3:2 rectangle centred on the screen and, when drawn, blacks out the screen
 * outside it. AddToGameObject attaches the component or reuses an existing one, and enables it
 * only when the rectangle falls short of the screen.
 */
using UnityEngine;

/// <summary>
/// Keeps the menus and HUD in the largest 3:2 rectangle centred on the screen; the bars beside it
/// are blacked out.
/// </summary>
public class AspectRatioDirector : MonoBehaviour
{
	private Texture2D barTex = new Texture2D(1, 1);
	
	public static AspectRatioDirector AddToGameObject(GameObject go)
	{
		AspectRatioDirector ard = go.GetComponent<AspectRatioDirector>();
		if (null == ard)
		{
			ard = go.AddComponent<AspectRatioDirector>();
		}
		// The component stays disabled only when the screen is exactly 3:2.
		ard.enabled = ard.pixelRect.width < Screen.width || ard.pixelRect.height < Screen.height;
		return ard;
	}
	
	public Rect pixelRect
	{
		get
		{
			// At 1920 by 1080, w is min(1920, 1620) = 1620 and h is 1080, leaving 150-pixel bars
			// at left and right.
			float w = Mathf.Min(Screen.width, Screen.height * 1.5f);
			float h = w / 1.5f;
			return new Rect((Screen.width - w) * 0.5f, (Screen.height - h) * 0.5f, w, h);
		}
	}
	
	public Vector3 WorldToScreenPoint(Vector3 p)
	{
		return GetComponent<Camera>().WorldToScreenPoint(p);
	}
	
	public void RenderGUI()
	{
		Rect r = pixelRect;
		GUI.color = Color.black;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, r.yMin), barTex);
		GUI.DrawTexture(new Rect(0, r.yMax, Screen.width, Screen.height - r.yMax), barTex);
		GUI.DrawTexture(new Rect(0, 0, r.xMin, Screen.height), barTex);
		GUI.DrawTexture(new Rect(r.xMax, 0, Screen.width - r.xMax, Screen.height), barTex);
		GUI.color = Color.white;
	}
}
