using UnityEngine;

/// <summary>
/// One menu: its items are its children, and guiComponentName names the GUI shown with it.
/// </summary>
public class MenuTree : MonoBehaviour
{
	public string guiComponentName;
	
	public void Show(bool visible)
	{
		LevelDirector.EnableRecurse(transform, visible);
	}
}
