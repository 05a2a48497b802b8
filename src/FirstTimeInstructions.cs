/*
 * On mobile, shows a banner telling the player to tap to use a flipper, for 15 seconds, sliding it
 * in and out, and then disables the component. OnGUI passes in the aspect-corrected pixel size
 * from the AspectRatioDirector added in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class FirstTimeInstructions : MonoBehaviour
{
	public Texture2D whiteTex;
	public Texture2D fadeTex;
	public GUIStyle showTapInstUiStyle;
	private float showTapInstructionsTimer;
	private float showTapInstructionsTimeLimit;
	private AspectRatioDirector aspectRatioDirector;
	public FirstTimeInstructions()
	{
		showTapInstructionsTimeLimit=15f;
	}

	public virtual void  Start()
	{
		aspectRatioDirector=AspectRatioDirector.AddToGameObject(Camera.main.gameObject);
	}

	public virtual void  OnGUI()
	{
		RenderGUI(aspectRatioDirector.pixelRect.width,aspectRatioDirector.pixelRect.height);
	}

	public virtual void  RenderGUI(float sx, float sy)
	{
		float y;
		// A timer of -1 marks the banner as finished; the timer is set to it once the 15-second
		// limit is reached.
		if(showTapInstructionsTimer>=0)
		{
			if(ConfigurationDirector.IsMobile())
			{
				showTapInstructionsTimer+=Time.deltaTime;
				if(showTapInstructionsTimer>=showTapInstructionsTimeLimit)
				{
					showTapInstructionsTimer=-1;
					enabled=false;
					return;
				}
				y=0;
				if(showTapInstructionsTimer<2f)
				{
					// The banner moves at 40 pixels per second: at time 0 it sits 80 pixels above
					// its place, reaches it at 2 seconds, and over the last 2 seconds rises again,
					// so at 14 seconds y is -40.
					y=-40f*(2f-showTapInstructionsTimer);
				}
				else
				{
					if(showTapInstructionsTimer>showTapInstructionsTimeLimit-2f)
					{
						y=-40f*(showTapInstructionsTimer-(showTapInstructionsTimeLimit-2f));
					}
				}
				// Half the difference between the full screen height and the aspect-corrected
				// height is added, placing the banner at the top of the corrected area.
				y+=(Screen.height-sy)*0.5f;
				// The 80-pixel group holds a 40-pixel black strip with a 40-pixel fade below it.
				GUI.BeginGroup(new Rect(0f,y,sx,80f));
				GUI.color=Color.black;
				GUI.DrawTexture(new Rect(0f,0f,sx,40f),whiteTex);
				GUI.color=Color.white;
				GUI.DrawTexture(new Rect(0f,40f,sx,40f),fadeTex);
				GUI.Label(new Rect(10f,10f,sx-20f,40f),"Tap anywhere on your screen\nto use a flipper",showTapInstUiStyle);
				GUI.EndGroup();
			}
		}
	}

	public virtual void  Main()
	{
	}
}
