/*
 * Draws the achievement list as a touch-scrollable box laid over a mesh in the scene, fading in
 * after it is shown. OnShowGUI makes it visible only when its own name is passed and resets the
 * fade. RenderGUI takes the screen size and an AspectRatioDirector, projects the mesh bounds to a
 * screen rect, and sizes rows so that visibleItemCount of them fit. It then lists every
 * achievement with its icon or a lock, its name and its text.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementMenuGUI : MonoBehaviour
{
	public GUISkin guiSkin;
	public GUIStyle guiSmall_AchTitle;
	public GUIStyle guiSmall_AchDescription;
	public float visibleItemCount;
	public Texture2D lockIcon;
	public bool isVisible;
	public Transform boundingTransform;
	public MeshFilter boundingMesh;
	public ScrollViewMobileTouchDirector scrollViewMobileTouchDirector;
	public Texture2D upTex;
	public Texture2D downTex;
	private Vector2 scrollPosition;
	private float alpha;
	public AchievementMenuGUI()
	{
		scrollPosition=default(Vector2);
	}

	public virtual void  Start()
	{
		SkinDirector.PrepareGUIStyle(guiSmall_AchTitle);
		SkinDirector.PrepareGUIStyle(guiSmall_AchDescription);
	}

	public virtual void  OnShowGUI(string componentName)
	{
		if("AchievementMenuGUI"==componentName)
		{
			isVisible=true;
		}
		else
		{
			isVisible=false;
		}
		alpha=0;
	}

	public virtual void  RenderGUI(float sx, float sy, AspectRatioDirector aspectRatioDirector)
	{
		Vector3 backgroundMin;
		Vector3 backgroundMax;
		Rect backgroundScreenRect;
		float itemHeight;
		Rect itemArea;
		int achievementCount;
		float arrowsize;
		Rect upArrowArea;
		Rect downArrowArea;
		int itemIndex;
		string description;
		float pulse;
		Color guiColor;
		// The position is read from the touch director before drawing, so the arrows reflect the
		// current offset.
		scrollPosition=scrollViewMobileTouchDirector.UpdateScrollPos();
		// Alpha rises by three per second, so the list fades in over about a third of a second
		// after OnShowGUI resets it to 0.
		alpha+=Time.deltaTime*3f;
		if(alpha>1)
		{
			alpha=1;
		}
		backgroundMin=aspectRatioDirector.WorldToScreenPoint(boundingTransform.TransformPoint(boundingMesh.mesh.bounds.min));
		backgroundMax=aspectRatioDirector.WorldToScreenPoint(boundingTransform.TransformPoint(boundingMesh.mesh.bounds.max));
		// GUI coordinates grow downward while WorldToScreenPoint grows upward, so the top edge
		// comes from the max corner flipped against the screen height and is moved up by the
		// banner height.
		backgroundScreenRect=new Rect(backgroundMin.x,Screen.height-backgroundMax.y-AdDirector.GetBannerHeight(),backgroundMax.x-backgroundMin.x,backgroundMax.y-backgroundMin.y);
		// For example, a 400-pixel box with visibleItemCount 5 gives 80-pixel rows, each drawn as
		// two 40-pixel lines.
		itemHeight=backgroundScreenRect.height/visibleItemCount;
		itemArea=new Rect(0f,0f,backgroundScreenRect.width-12f,itemHeight);
		achievementCount=AchievementDirector.GetAchievementCount();
		// The arrows are squares a tenth of the box height, centred on sx, with the up arrow just
		// above the box and the down arrow just below it.
		arrowsize=backgroundScreenRect.height*0.1f;
		upArrowArea=new Rect(sx*0.5f-arrowsize*0.5f,backgroundScreenRect.yMin-arrowsize,arrowsize,arrowsize);
		downArrowArea=new Rect(upArrowArea.xMin,backgroundScreenRect.yMax,arrowsize,arrowsize);
		GUI.skin=guiSkin;
		guiColor=GUI.color;
		guiColor.a=alpha;
		GUI.color=guiColor;
		// While timeScale is at least 0.1, the arrows pulse between 0.3 and 1.0; below that they
		// stay at full brightness.
		pulse=(Time.timeScale>=0.1f)?0.65f+0.35f*Mathf.Sin(Time.time*3f):1f;
		GUI.color=new Color(pulse,pulse,pulse,pulse);
		if(scrollPosition.y>0)
		{
			GUI.DrawTexture(upArrowArea,upTex);
		}
		// The down arrow shows only while content runs past the bottom: with 80-pixel rows, 10
		// achievements and a 400-pixel box, it disappears once scrollPosition.y reaches 400.
		if(scrollPosition.y+backgroundScreenRect.height<itemHeight*achievementCount)
		{
			GUI.DrawTexture(downArrowArea,downTex);
		}
		GUI.color=new Color(1f,1f,1f,alpha);
		GUILayout.BeginArea(backgroundScreenRect);
		// This opens the view that EndScrollView closes below, and its return value replaces the
		// position read earlier.
		scrollPosition=scrollViewMobileTouchDirector.BeginScrollView();
		for(itemIndex=0;itemIndex<achievementCount;itemIndex++)
		{
			GUILayout.BeginHorizontal(new GUILayoutOption[]{GUILayout.Height(itemArea.height*0.5f)});
			description=null;
			// An unlocked achievement shows its icon and unlocked text; otherwise the lock icon and
			// locked text are shown.
			if(AchievementDirector.HasAchievement(AchievementDirector.GetAchievementName(itemIndex)))
			{
				GUILayout.Box(AchievementDirector.GetAchievementIcon(itemIndex),guiSmall_AchTitle,new GUILayoutOption[]{GUILayout.Width(itemHeight*0.5f),GUILayout.Height(itemHeight*0.5f)});
				description=AchievementDirector.GetAchievementUnlockedText(itemIndex);
			}
			else
			{
				// Locked icons are dimmed to 80 percent, and the colour is then restored so the
				// name and text draw in full white.
				GUI.color=new Color(0.8f,0.8f,0.8f,alpha);
				GUILayout.Box(lockIcon,guiSmall_AchDescription,new GUILayoutOption[]{GUILayout.Width(itemHeight*0.5f),GUILayout.Height(itemHeight*0.5f)});
				GUI.color=new Color(1f,1f,1f,alpha);
				description=AchievementDirector.GetAchievementLockedText(itemIndex);
			}
			GUILayout.Space(10f);
			GUILayout.Label(AchievementDirector.GetAchievementName(itemIndex),guiSmall_AchTitle,new GUILayoutOption[]{GUILayout.Height(itemArea.height*0.5f)});
			GUILayout.EndHorizontal();
			GUILayout.BeginHorizontal(new GUILayoutOption[]{GUILayout.Height(itemArea.height*0.5f)});
			GUILayout.Label(description,guiSmall_AchDescription,new GUILayoutOption[]{GUILayout.Height(itemArea.height*0.5f)});
			GUILayout.EndHorizontal();
		}
		GUILayout.EndScrollView();
		GUILayout.EndArea();
	}

	public virtual void  Main()
	{
	}
}
