/*
 * While RenderGUI is called, shows a label and a text area for typed feedback; on submit it opens
 * a mailto link with the text escaped into its body.
 */
using UnityEngine;

/// <summary>
/// The player types feedback here; submitting it opens a mail to feedbackAddress.
/// </summary>
public class FeedbackSubmitGUI : MonoBehaviour
{
	public bool isVisible;
	public string feedbackAddress;
	public GUIStyle textStyle;
	
	private string feedbackText = "";
	
	void Start()
	{
		SkinDirector.PrepareGUIStyle(textStyle);
	}
	
	public void OnShowGUI(string componentName)
	{
		// Any other component name hides this screen, so showing a different screen turns it off.
		isVisible = ("FeedbackSubmitGUI" == componentName);
	}
	
	public void RenderGUI(float sx, float sy, AspectRatioDirector aspectRatioDirector)
	{
		GUI.Label(new Rect(sx * 0.1f, sy * 0.1f, sx * 0.8f, 30.0f), "Feedback", textStyle);
		feedbackText = GUI.TextArea(new Rect(sx * 0.1f, sy * 0.1f + 40.0f, sx * 0.8f, sy * 0.5f), feedbackText);
	}
	
	public void OnSubmitFeedback()
	{
		Application.OpenURL("mailto:" + feedbackAddress + "?subject=Feedback&body=" + System.Uri.EscapeDataString(feedbackText));
	}
}
