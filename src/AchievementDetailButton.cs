/*
 * A clickable scene item that tints its non-text children between a grey base colour and a
 * translucent white, and on click starts endurance mode when its type is LaunchEnduranceMode.
 * Update moves an intensity value toward 1 while hovered or active and toward 0 otherwise, at
 * twice the frame time, so a full fade takes half a second.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementDetailButton : MonoBehaviour
{
	public bool isMouseOverItem;
	public bool isItemActive;
	public EAchievementDetailButtonType type;
	public string sceneName;
	private Color menuItemBaseColor;
	private Color menuItemHighlightedColor;
	private float menuItemIntensity;
	public AchievementDetailButton()
	{
		menuItemBaseColor=new Color(107f/255f,107f/255f,107f/255f,64f/255f);
		menuItemHighlightedColor=new Color(1f,1f,1f,0.5f);
	}

	public virtual void  Update()
	{
		if(isMouseOverItem||isItemActive)
		{
			menuItemIntensity+=Time.deltaTime*2f;
			if(menuItemIntensity>1)
			{
				menuItemIntensity=1;
			}
		}
		else
		{
			menuItemIntensity-=Time.deltaTime*2f;
			if(menuItemIntensity<0)
			{
				menuItemIntensity=0;
			}
		}
		foreach(Transform child in transform)
		{
			// Text meshes keep their own colour; only the other child renderers are tinted.
			if(null==child.GetComponent(typeof(TextMesh)))
			{
				if(isItemActive)
				{
					child.renderer.material.color=Color.Lerp(menuItemBaseColor,menuItemHighlightedColor,menuItemIntensity);
				}
				else
				{
					// The sine factor swings between 0 and 1 at five radians per second, so a
					// hovered but inactive item throbs between the base colour and its current
					// intensity.
					child.renderer.material.color=Color.Lerp(menuItemBaseColor,menuItemHighlightedColor,menuItemIntensity*(0.5f+(Mathf.Sin(Time.time*5f)*0.5f)));
				}
			}
		}
	}

	public virtual void  OnMouseEnter()
	{
		isMouseOverItem=true;
	}

	public virtual void  OnMouseExit()
	{
		isMouseOverItem=false;
	}

	public virtual void  OnMouseDown()
	{
		ProcessButtonClick();
	}

	public virtual void  ProcessButtonClick()
	{
		if(type==EAchievementDetailButtonType.LaunchEnduranceMode)
		{
			PlayerPrefs.SetInt("EnduranceMode",1);
			// The boss run flag is cleared alongside, so only endurance mode is set when
			// LaunchGame runs.
			PlayerPrefs.SetInt("BossRunMode",0);
			MainMenu.LaunchGame();
		}
	}

	public virtual void  Main()
	{
	}
}
