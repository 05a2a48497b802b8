using UnityEngine;

/// <summary>
/// On mobile a finger dragged over a list scrolls it.
/// </summary>
public class ScrollViewMobileTouchDirector : MonoBehaviour
{
	public Vector2 scrollPosition;
	
	public Vector2 UpdateScrollPos()
	{
		if (ConfigurationDirector.IsMobile() && Input.touchCount > 0 && TouchPhase.Moved == Input.touches[0].phase)
		{
			scrollPosition.y = Mathf.Max(0.0f, scrollPosition.y + Input.touches[0].deltaPosition.y);
		}
		return scrollPosition;
	}
	
	public Vector2 BeginScrollView()
	{
		scrollPosition = GUILayout.BeginScrollView(scrollPosition);
		return scrollPosition;
	}
}
