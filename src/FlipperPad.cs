/*
 * On mobile, holds both flippers pressed while any of the first five touches lies inside this
 * object's collider as projected to the screen, and releases them otherwise. Touches are ignored
 * while the player is tilting, the main menu is visible or the pad is disabled. The ball-release
 * lock trigger enables the pad and the ball release disables it.
 */
using System;
using UnityEngine;

[Serializable]
public class FlipperPad : MonoBehaviour
{
	public Flipper[] flipperScript;
	public Player player;
	public GameMenu gameMenu;
	public float restPosition;
	public float pressedPosition;
	private int maxTouchCount;
	private Ray lastRay;
	private bool padEnabled;
	public FlipperPad()
	{
		pressedPosition=1f;
		maxTouchCount=5;
	}

	public virtual void  Update()
	{
		bool touchDetected;
		Vector3 flippermin;
		Vector3 flippermax;
		Bounds bounds;
		Vector3 touchVector;
		if(ConfigurationDirector.IsMobile())
		{
			touchDetected=false;
			if(!player.isTilting&&(padEnabled&&!gameMenu.isMainMenuVisible))
			{
				if(Input.touchCount>0)
				{
					int i=0;
					// The scan stops at the first touch that hits, and looks at no more than five
					// touches.
					while(i<maxTouchCount&&(i<Input.touchCount&&!touchDetected))
					{
						if(Input.touches[i].phase==TouchPhase.Began||(Input.touches[i].phase==TouchPhase.Stationary||Input.touches[i].phase==TouchPhase.Moved))
						{
							// The collider bounds are projected again for every touch and their
							// depth is dropped, so the test is a 2D rectangle in screen pixels.
							flippermin=Camera.main.WorldToScreenPoint(collider.bounds.min);
							flippermax=Camera.main.WorldToScreenPoint(collider.bounds.max);
							bounds=new Bounds();
							touchVector=new Vector3(Input.touches[i].position.x,Input.touches[i].position.y,0);
							flippermin.z=0;
							flippermax.z=0;
							bounds.SetMinMax(flippermin,flippermax);
							if(bounds.Contains(touchVector))
							{
								touchDetected=true;
							}
						}
						i+=1;
					}
				}
			}
			if(touchDetected)
			{
				// Bonus letters shift only when GoToPressedRotation on the first flipper returns
				// true, by -1 if it is named LeftFlipper and by 1 otherwise.
				if(flipperScript[0].GoToPressedRotation())
				{
					player.ShiftBonusLetters(("LeftFlipper"!=flipperScript[0].gameObject.name)?1:-1);
				}
				flipperScript[1].GoToPressedRotation();
			}else{
				flipperScript[0].GoToRestRotation();
				flipperScript[1].GoToRestRotation();
			}
		}
	}

	public virtual void  OnBallReleaseLockTriggerEnter()
	{
		padEnabled=true;
	}

	public virtual void  OnBallRelease()
	{
		padEnabled=false;
	}

	public virtual void  Main()
	{
	}
}
