/*
 * A menu item that records its starting position and rotation in Start for others to read back.
 * Each frame it shades its renderer white while isMouseOverItem is set and mid-grey otherwise, and
 * it can step the board shown by the scores menu.
 */
using UnityEngine;

public class MainMenuItem : MonoBehaviour
{
	public bool isMouseOverItem;
	public bool isScoreToggle;
	public bool isStartingGame;
	public bool translateMenuItem;
	public Transform targetSphere;
	public MenuTree targetMenuTree;
	
	private Vector3 originalPos;
	private Quaternion originalRot;
	
	void Start()
	{
		originalPos = transform.position;
		originalRot = transform.rotation;
	}
	
	void Update()
	{
		if (null != renderer)
		{
			renderer.material.color = isMouseOverItem ? Color.white : new Color(0.5f, 0.5f, 0.5f, 1.0f);
		}
	}
	
	public Vector3 GetOriginalPos()
	{
		return originalPos;
	}
	
	public Quaternion GetOriginalRot()
	{
		return originalRot;
	}
	
	/// <summary>
	/// Steps the board the scores menu shows, wrapping at both ends.
	/// </summary>
	public void ToggleScoreType(int step)
	{
		ScoresMenuGUI scoresMenuGUI = (ScoresMenuGUI)FindObjectOfType(typeof(ScoresMenuGUI));
		int count = System.Enum.GetValues(typeof(GameCenterHighScore)).Length;
		// Adding count before the modulo keeps a step back from the first board in range: with 4
		// values, (0 - 1 + 4) % 4 gives 3. The cast assumes the board values run from 0 to count -
		// 1.
		scoresMenuGUI.scoreType = (GameCenterHighScore)(((int)scoresMenuGUI.scoreType + step + count) % count);
	}
}
