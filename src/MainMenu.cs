/*
 * Runs a 3D main menu. Each frame it casts a ray from the mouse against menu items, tracks which
 * item is hovered and clicked, and asks the transition manager to move between menu spheres. While
 * the camera moves, the manager's progress eases the clicked item between two stored poses and
 * fades a plane in front of the camera. When the move ends, OnMenuTransitionCompleted matches the
 * destination sphere, writes game-mode values to PlayerPrefs and loads the game scene. Escape or a
 * Back item reverses the last move by swapping the stored poses, and OnGUI draws whichever
 * sub-menu GUIs report themselves visible.
 */
using System;
using UnityEngine;

public class MainMenu : MonoBehaviour
{

	
	public Transform menuOrientation_MainMenu;
	public Transform menuOrientation_Options;
	public Transform dummy;
	public Transform cameraFadePlane;
	public Transform veltetroMenuSphereTransform;
	public Transform feedbackMenuSphereTransform;

	
	
	
	public AudioClip sndTransition;
	public AudioClip sndMenuPress;
	
	
	
	public MenuTree newGameMenuTree;
	public Transform difficultyMenuSphere;
	public MenuTree difficultyMenuTree;
	public MenuTree continueGameMenuTree;
	public MenuTree feedbackMenuTree;
	public MainMenuItem newGameButtonInContinueMenu;
	
	public OptionsMenuGUI optionsMenuGUI;
	public FeedbackSubmitGUI feedbackSubmitGUI;
	public AchievementMenuGUI achievementMenuGUI;
	public UnlocksMenuGUI unlockMenuGUI;
	public ScoresMenuGUI scoresMenuGUI;
	public MainMenuTransitionManager transitionManager;
	public MainMenuVeltetroOptions mainMenuVeltetroOptions;
	
	
	public GameObject achievementsMenuObject;
	public GameObject optionsMenuObject;
	public GameObject menuItemsObject;
	public GUIStyle emptyButtonStyle;
	public GUIStyle textStyle;
	public GUIStyle veltetroButtonTextStyle;
	public Texture2D veltetroButton;
	public Texture2D facebookButton;
	public Texture2D twitterButton;
	public Texture2D heyZapButton;
	public Texture2D upgradeButton;
	public Renderer bravoLockRenderer;
	public Renderer bravoBackgroundRenderer;
	public GameObject bravoButton;
	public GameObject bravoButtonBackground;
	public GameObject quitButton;
	public GameObject instructionsButton;
	
	
	/// <summary>
	/// Added to the main camera's object in Awake. OnGUI needs it before anything else, because its
	/// pixelRect bounds all menu drawing.
	/// </summary>
	private AspectRatioDirector aspectRatioDirector;
		
		
	
	/// <summary>
	/// The item under the cursor. Only this field sets and clears isMouseOverItem, so at most one
	/// item is flagged as hovered through it.
	/// </summary>
	private MainMenuItem mouseOverMenuItem;

	
	 /// <summary>
	 /// The last clicked item, which MenuLerp animates. It is cleared when a transition back to
	 /// menuOrientation_MainMenu completes.
	 /// </summary>
	 public MainMenuItem activeMainMenuItem;

	
	/// <summary>
	/// While this is not None, Escape only resets it to None and does not navigate back.
	/// </summary>
	public InAppFeatureDisplayStatus inAppFeatureDisplayStatus = InAppFeatureDisplayStatus.None;
	
	/// <summary>
	/// Destination of the current move. OnMenuTransitionCompleted compares it with named spheres to
	/// decide whether to launch a game.
	/// </summary>
	public Transform tMenuTransDst;
	/// <summary>
	/// Start and end poses for MenuLerp. Going back swaps each pair, so the same lerp plays the
	/// item's move in reverse.
	/// </summary>
	private Vector3 transitionPos0 = new Vector3();
	private Vector3 transitionPos1 = new Vector3();
	private Quaternion transitionRot0 = new Quaternion();
	private Quaternion transitionRot1 = new Quaternion();
	
	private bool  hasInitializedScoreDirector;
	
	private bool showSocialNetworkingMenu;
	/// <summary>
	/// Ramped between 0 and 1 by RenderSocialNetworkingButtons.
	/// </summary>
	private float showSocialNetworkingAlpha;

	/// <summary>
	/// Set on arrival at the Veltetro sphere and cleared at menu depth 1. It gates the Veltetro
	/// options GUI.
	/// </summary>
	private bool inVeltetroMenuTree;
	private bool hasClickedOnVeltetroMenu;
	

	

	public void Awake() 
	{	
		AdDirector.ShowAds();
		
		ExplosionDirector.Get();
		SFXDirector.Get();
		SpawnWarpDirector.Get();
		EarnedPointsTextDirector.Get();
	
	
		// The director is attached to the main camera's object so OnGUI can read its pixelRect.
		aspectRatioDirector = AspectRatioDirector.AddToGameObject(Camera.main.gameObject);
		SkinDirector.CorrectFontSizes();
	}
	
	
	public void Start()
	{
		// Restores normal speed, since the social-button alpha advances by Time.deltaTime, which
		// the time scale multiplies.
		Time.timeScale = 1;
		
		// In the LITE version, New Game inside the continue menu goes to the difficulty sphere and
		// tree, the same target the Play branch picks for LITE.
		if(FeatureVersionType.LITE == FeatureDirector.Version)
		{
			newGameButtonInContinueMenu.targetSphere = difficultyMenuSphere;
			newGameButtonInContinueMenu.targetMenuTree = difficultyMenuTree;
		}
		
		
		ExplosionDirector.Get();

		SkinDirector.PrepareGUIStyle(textStyle);

		
		
		// Sets the Bravo button's lock state before the first frame so the raycast layers are
		// correct.
		OnUpdateBravoRunMenu();
		
		// Desktop builds show the Quit button; mobile builds show Instructions instead.
		if(!ConfigurationDirector.IsMobile())
			LevelDirector.EnableRecurse(quitButton.transform, true);
		else
			LevelDirector.EnableRecurse(instructionsButton.transform, true);
	}
	
	
	public void Update()
	{
			
		ManageMainMenuItems();
		ManageMenuTransitions();
					


	}
	
	
	
	private void ManageMainMenuItems()
	{
		
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);		
		Transform newMouseOverItem = null;
		RaycastHit raycastHit = new RaycastHit();
	


		
		bool escPressed = false;
		
		MeshRenderer CollisionMeshRenderer;
		
		
		
		
		// The mask 1<<18 lets the ray hit only objects on layer 18, within 1000 units. Hits on the
		// item that is already active, or on a collider whose renderer is disabled, give no hover.
		// The hovered item is the collider's parent.
		if(Physics.Raycast(ray, out raycastHit, 1000, 1<<18)) 
		{		
			if( null == activeMainMenuItem ||
				activeMainMenuItem != raycastHit.transform.parent.GetComponent("MainMenuItem")) 
			{
				CollisionMeshRenderer = (MeshRenderer)raycastHit.transform.GetComponent("MeshRenderer");
				if(CollisionMeshRenderer.enabled) 
					newMouseOverItem = raycastHit.transform.parent;
			}
		}

		else
			newMouseOverItem = null;
			


			
		// On a hover change, the old item's flag is cleared before the new one is set. The parent
		// is assumed to carry a MainMenuItem.
		if(newMouseOverItem != mouseOverMenuItem)
		{
			if(null != mouseOverMenuItem)
				mouseOverMenuItem.isMouseOverItem = false;
			
			if(null == newMouseOverItem)
				mouseOverMenuItem = null;
			
			else
			{		
				mouseOverMenuItem = (MainMenuItem)newMouseOverItem.GetComponent("MainMenuItem");
				mouseOverMenuItem.isMouseOverItem = true;
			}
		}
		


		
		
		// Escape is checked first, so it wins over a click in the same frame.
		if(Input.GetKeyDown(KeyCode.Escape))		
		{						
			escPressed = true;			
		}			
		

		else if(Input.GetMouseButtonDown(0) && null != mouseOverMenuItem && !transitionManager.IsMovingCamera() )
		{									
			
			// Clicks are handled only while the camera is idle, so a second click cannot start
			// another move during a transition. The press sound plays only for score toggles not
			// named SubmitFeedback.
			if(mouseOverMenuItem.gameObject.name != "SubmitFeedback" && mouseOverMenuItem.isScoreToggle)
				SFXDirector.Play(sndMenuPress, Camera.main.transform.position, 1);
			
			
			
			if(mouseOverMenuItem.isScoreToggle)
			{
				// A hit with world x below -46.7 steps the score type by -1. Any other hit steps
				// it by +1.
				if(raycastHit.point.x < -46.7f) 
					mouseOverMenuItem.ToggleScoreType(-1);
					
				else 
					mouseOverMenuItem.ToggleScoreType(1);
			}
				
			else if(mouseOverMenuItem.gameObject.name == "SubmitFeedback")
				SendMessage("OnSubmitFeedback");
			
				
			else if((mouseOverMenuItem.gameObject.name == "Back") || Input.GetKeyDown(KeyCode.Escape))		
			{						
				escPressed = true;			
			}			
			
	
			
			else if(mouseOverMenuItem.isStartingGame)		
			{
				// Starting-game items stay in place: both poses are the original, so MenuLerp
				// holds them still. The fade plane is enabled at alpha 0, so the move fades it up
				// to 1.
				tMenuTransDst = mouseOverMenuItem.targetSphere;

				activeMainMenuItem = mouseOverMenuItem;
				
				
				transitionPos0 = transitionPos1 = activeMainMenuItem.GetOriginalPos();
				transitionRot0 = transitionRot1 = activeMainMenuItem.GetOriginalRot();
									
				
				cameraFadePlane.renderer.enabled = true;
				Color color = cameraFadePlane.renderer.material.color; color.a = 0; cameraFadePlane.renderer.material.color = color;
								
				transitionManager.NavigateTo(mouseOverMenuItem.targetSphere.transform, null, mouseOverMenuItem);
			}
			
			
			
			else if(mouseOverMenuItem.gameObject.name == "Quit")
				Application.Quit();
		

			
			else if(null != mouseOverMenuItem.targetSphere)
			{					
				// With a valid save, Play opens the continue menu on Sphere_Scores. Otherwise LITE
				// goes to the difficulty sphere and other versions go to the item's own target
				// with the new-game tree.
				if(mouseOverMenuItem.gameObject.name == "Play")
				{			
					
					if(SaveGameDirector.IsSavedGameValid())
						transitionManager.NavigateTo(GameObject.Find("Sphere_Scores").transform, continueGameMenuTree, mouseOverMenuItem);
						
					else
							
						transitionManager.NavigateTo
						(
							(FeatureVersionType.LITE != FeatureDirector.Version ? mouseOverMenuItem.targetSphere.transform : difficultyMenuSphere),
							(FeatureVersionType.LITE != FeatureDirector.Version ? newGameMenuTree : difficultyMenuTree),
							mouseOverMenuItem
						);
				}
				
				
				else
					transitionManager.NavigateTo(mouseOverMenuItem.targetSphere.transform, mouseOverMenuItem.targetMenuTree, mouseOverMenuItem);
					
				
				// The item always starts from its original pose, even when it is moved again.
				transitionPos0 = mouseOverMenuItem.GetOriginalPos();
				transitionRot0 = mouseOverMenuItem.GetOriginalRot();

				if(mouseOverMenuItem.translateMenuItem)
				{
					// End pose: 9 units forward, 3.5 right and 4 up from the target sphere, then
					// flipped 180 degrees about x. For a sphere at the origin with no rotation,
					// that is (3.5, 4, 9). The dummy is only scratch space for building this pose.
					dummy.position = mouseOverMenuItem.targetSphere.position + mouseOverMenuItem.targetSphere.forward * 9 + mouseOverMenuItem.targetSphere.right * 3.5f + mouseOverMenuItem.targetSphere.up * 4;
					dummy.rotation = mouseOverMenuItem.targetSphere.rotation;
					dummy.Rotate(180,0,0);
					transitionPos1 = dummy.position;
					transitionRot1 = dummy.rotation;
				}
				
				else
				{
					// Without translation, both poses are equal and the item does not move.
					transitionPos1 = transitionPos0;	
					transitionRot1 = transitionRot0;	
				}	
				
				


				tMenuTransDst = mouseOverMenuItem.targetSphere;
				activeMainMenuItem = mouseOverMenuItem;
			}		
		}	

		

		if(escPressed)
		{
			// An open in-app feature display takes the first Escape and closes. Navigation waits
			// for the next press.
			if(InAppFeatureDisplayStatus.None != inAppFeatureDisplayStatus)
			{
				inAppFeatureDisplayStatus = InAppFeatureDisplayStatus.None;
				return;
			}
			
			
			transitionManager.GoBack();
	
	
			Vector3 tempPos = new Vector3();	
			Quaternion tempRot = new Quaternion();
			
			tempPos = transitionPos0;
			transitionPos0 = transitionPos1;
			transitionPos1 = tempPos;
			
			tempRot = transitionRot0;
			transitionRot0 = transitionRot1;
			transitionRot1 = tempRot;
			
			// Pointing the destination at the main menu makes OnMenuTransitionCompleted clear
			// activeMainMenuItem when the reverse move ends.
			tMenuTransDst = menuOrientation_MainMenu;
		}			
	}
	
	

	private void ManageMenuTransitions()
	{
		if(transitionManager.IsMovingCamera())
		{
			// Converts remaining progress to elapsed progress. For example, 0.25 remaining gives t
			// = 0.75.
			MenuLerp(1 - transitionManager.GetCameraProgressRemaining());
			CameraFadePlaneLerp(1 - transitionManager.GetCameraProgressRemaining());
		}
		
	}
		
	
	public void OnMenuTransitionCompleted()
	{
		// Snaps both animations to their end state, whatever progress the last frame reached.
		MenuLerp(1);
		CameraFadePlaneLerp(1);


		// Each mode sphere sets EnduranceMode, BossRunMode (1 for Alpha, 2 for Bravo) and
		// Difficulty, then calls LaunchGame, which deletes any save.
		if(tMenuTransDst == GameObject.Find("Sphere_Easy").transform)
		{
			PlayerPrefs.SetInt("EnduranceMode",	0);
			PlayerPrefs.SetInt("BossRunMode", 0);
			PlayerPrefs.SetInt("Difficulty", (int)MenuItemGameDifficulty.Easy);
			
			LaunchGame();
		}
		
		if(tMenuTransDst == GameObject.Find("Sphere_Normal").transform)
		{
			PlayerPrefs.SetInt("EnduranceMode",	0);
			PlayerPrefs.SetInt("BossRunMode", 0);
			PlayerPrefs.SetInt("Difficulty", (int)MenuItemGameDifficulty.Normal);
			
			LaunchGame();
		}				
		
		if(tMenuTransDst == GameObject.Find("Sphere_Hard").transform)
		{
			PlayerPrefs.SetInt("EnduranceMode",	0);
			PlayerPrefs.SetInt("BossRunMode", 0);
			PlayerPrefs.SetInt("Difficulty", (int)MenuItemGameDifficulty.Hard);
			
			LaunchGame();
		}			
		
		else if(tMenuTransDst == GameObject.Find("Sphere_Endurance").transform)
		{
			PlayerPrefs.SetInt("EnduranceMode",	1);
			PlayerPrefs.SetInt("BossRunMode", 0);
			PlayerPrefs.SetInt("Difficulty", (int)MenuItemGameDifficulty.Normal);
			LaunchGame();
		}
		
		else if(tMenuTransDst == GameObject.Find("Sphere_BossRun_Alpha").transform)
		{
			PlayerPrefs.SetInt("EnduranceMode",	0);
			PlayerPrefs.SetInt("BossRunMode", 1);
			PlayerPrefs.SetInt("Difficulty", (int)MenuItemGameDifficulty.Normal);
			
			LaunchGame();
		}
		
		else if(tMenuTransDst == GameObject.Find("Sphere_BossRun_Bravo").transform)
		{
			PlayerPrefs.SetInt("EnduranceMode",	0);
			PlayerPrefs.SetInt("BossRunMode", 2);
			PlayerPrefs.SetInt("Difficulty", (int)MenuItemGameDifficulty.Normal);
			
			LaunchGame();
		}		

		else if(tMenuTransDst == GameObject.Find("Sphere_Continue").transform)
		{
			// Continue takes the saved difficulty and calls LaunchLevel directly, so the saved
			// game is kept and LaunchLevel reads its level.
			PlayerPrefs.SetInt("Difficulty", (int)SaveGameDirector.GetDifficulty());
			
			LaunchLevel("Game");
		}	
		
		
		
		
		if(tMenuTransDst == veltetroMenuSphereTransform)
		{
			inVeltetroMenuTree = true;
			tMenuTransDst = null;
		}
		
		
		// Depth 1 is taken as the top menu, so returning there leaves the Veltetro tree. The
		// social buttons use the same depth check.
		if(transitionManager.GetMenuDepth() == 1)
			inVeltetroMenuTree = false;
		
		
		
		if(tMenuTransDst == menuOrientation_MainMenu)
			activeMainMenuItem = null;
			
	}
	
	
	private void MenuLerp(float t)
	{
		if(null != activeMainMenuItem)
		{
			// Sine ease-out: t = 0.5 becomes sin(π/4) ≈ 0.707, so most of the motion happens early
			// and it settles at 1.
			t = Mathf.Sin(t * Mathf.PI * 0.5f);
			activeMainMenuItem.transform.position = Vector3.Lerp(transitionPos0, transitionPos1, t);
			activeMainMenuItem.transform.rotation = Quaternion.Lerp(transitionRot0, transitionRot1, t);
		}
	}
	
	private void CameraFadePlaneLerp(float t)
	{	
		// Acts only after a starting-game click has enabled the plane.
		if(cameraFadePlane.renderer.enabled)
		{
			t = Mathf.Sin(t * Mathf.PI * 0.5f);
			Color color = cameraFadePlane.renderer.material.color; color.a = t; 
			cameraFadePlane.renderer.material.color = color;
		}
	}
	
		

	
	/// <summary>
	/// Depth-first: children are handled before their parent. EnemySimple is preferred over
	/// EnemyBase, and transforms with neither are left alone.
	/// </summary>
	public static void DestroyEnemyRecurse(Transform t)
	{
		foreach(Transform child in t)
			DestroyEnemyRecurse(child);
	

		EnemySimple enemyScript = (EnemySimple)t.GetComponent("EnemySimple");

		if(null != enemyScript)
			enemyScript.DestroyEnemy();
			
			
		else
		{			
			EnemyBase enemyBaseScript = (EnemyBase)t.GetComponent("EnemyBase");	
		
			if(null != enemyBaseScript)
				enemyBaseScript.DestroyEnemy();
		}
	}
		
		
	public static void LaunchGame()
	{						
		// Deleting the save first makes LaunchLevel see no valid save and choose a fresh start
		// level.
		SaveGameDirector.DeleteSavedGame();
		LaunchLevel("Game");
	}
	
	public static void LaunchLevel(String levelName)
	{	
	
		// Clears the spawn director, all tagged enemies and VectorCam before the scene load.
		Destroy(GameObject.Find("EnemySpawnDirector"));
	
		GameObject[] enemies = GameObject.FindGameObjectsWithTag("Enemy");
		foreach (GameObject enemy in enemies) 
		{
			DestroyEnemyRecurse(enemy.transform);                    
		}	
		Destroy(GameObject.Find("VectorCam"));	


		// Resets per-run counters. PlayStartTime is Time.time truncated to whole seconds.
		PlayerPrefs.SetInt("WarpOccurredSincePlay", 0);	
		PlayerPrefs.SetInt("BallsLostInLevel", 0);	
		PlayerPrefs.SetInt("PlayStartTime", (int)Time.time);	

		
		LevelDirector.ResetLevelPlayerPrefs();
		
		
		// NextLevel is the saved level when continuing, 6 for BossRunMode 2, and 1 otherwise.
		if(SaveGameDirector.IsSavedGameValid())
		{
			PlayerPrefs.SetInt("NextLevel", SaveGameDirector.GetLevelID());
		}	
		
		
		else if(2 == PlayerPrefs.GetInt("BossRunMode"))
			PlayerPrefs.SetInt("NextLevel", 6); 
		
		
		else
			PlayerPrefs.SetInt("NextLevel", 1);	
		

		AdDirector.LoadLevel(levelName, 6);
	}
	
	
	public void OnMainMenuTransitionFinished()
	{
			
		showSocialNetworkingMenu = true;
	
			
		// Runs once per menu instance. A pending score-submit flag is cleared before Report is
		// called.
		if(!hasInitializedScoreDirector)
		{	
			GlobalScoreDirector.Get();
			
			if(PlayerPrefs.GetInt("MainMenuSubmitScores", 0) == 1)
			{	
				PlayerPrefs.SetInt("MainMenuSubmitScores", 0);
				GlobalScoreDirector.Report();
			}
			
			hasInitializedScoreDirector = true;
		}
			
	}
	
	
		
	public void OnUpdateBravoRunMenu() 
	{
		// Bravo stays locked unless the "5 Run" achievement is held or all features are unlocked.
		// Locked, its layers move to 0 so the layer-18 raycast misses it, its colour drops to 0.05
		// grey and its MainMenuItem components are deactivated. Unlocked reverses each change with
		// 0.46 grey.
		if(!AchievementDirector.HasAchievement("5 Run") && !FeatureUnlockDirector.AllFeaturesUnlocked())
		{
			bravoLockRenderer.enabled = true;
			bravoBackgroundRenderer.material.SetColor("_Emission", new Color(0.05f, 0.05f, 0.05f, 1));
			bravoBackgroundRenderer.material.color = new Color(0.05f, 0.05f, 0.05f, 1);
			bravoBackgroundRenderer.gameObject.layer = 0;
			bravoButtonBackground.layer = 0;
			
			bravoBackgroundRenderer.transform.parent.GetComponent("MainMenuItem").active = false;
			bravoButton.GetComponent("MainMenuItem").active = false;
		}
		
		else
		{
			bravoLockRenderer.enabled = false;
			bravoBackgroundRenderer.material.SetColor("_Emission", new Color(0.46f, 0.46f, 0.46f, 1));
			bravoBackgroundRenderer.material.color = new Color(0.46f, 0.46f, 0.46f, 1);
			bravoBackgroundRenderer.gameObject.layer = 18;
			bravoButtonBackground.layer = 18;
			bravoBackgroundRenderer.transform.parent.GetComponent("MainMenuItem").active = true;
			bravoButton.GetComponent("MainMenuItem").active = true;
		}
	}
	
		
		
		
	public void OnGUI()
	{		
		// Grouping makes the sub-menus draw in coordinates local to pixelRect, using the width and
		// height passed to them.
		GUI.BeginGroup(aspectRatioDirector.pixelRect);
		RenderGUI(aspectRatioDirector.pixelRect.width, aspectRatioDirector.pixelRect.height);
		
		GUI.EndGroup();
		
		// The aspect-ratio director draws outside the group, in full-screen coordinates.
		if(aspectRatioDirector.enabled)
			aspectRatioDirector.RenderGUI();
	}		
		

	
	private void RenderGUI(float sx, float sy)
	{
		// Visible GUIs are drawn in this order, so later ones draw over earlier ones.
		if(optionsMenuGUI.isVisible)
			optionsMenuGUI.RenderGUI(sx, sy, aspectRatioDirector);
				
		if(feedbackSubmitGUI.isVisible)
			feedbackSubmitGUI.RenderGUI(sx, sy, aspectRatioDirector);
		
		if(achievementMenuGUI.isVisible)
			achievementMenuGUI.RenderGUI(sx, sy, aspectRatioDirector);

		if(unlockMenuGUI.isVisible)
			unlockMenuGUI.RenderGUI(sx, sy, aspectRatioDirector);
		
		
		if(scoresMenuGUI.isVisible)
			scoresMenuGUI.RenderGUI(sx, sy, aspectRatioDirector);
	
		RenderSocialNetworkingButtons(sx, sy);
		
		
		if(inVeltetroMenuTree)
			mainMenuVeltetroOptions.RenderGUI(sx, sy); 
		
	}

	
	
	
	private void RenderSocialNetworkingButtons(float sx, float sy)
	{
		if(showSocialNetworkingMenu)
		{		
			// At depth 1 the alpha rises by Time.deltaTime, reaching 1 after about one second. At
			// other depths it falls at the same rate. It is clamped to 0..1.
			if(transitionManager.GetMenuDepth() == 1)
			{
				if(showSocialNetworkingAlpha < 1)
				{
					showSocialNetworkingAlpha += Time.deltaTime;
					
					if(showSocialNetworkingAlpha > 1)
					
						showSocialNetworkingAlpha = 1;
				}
			}
			
			else 
			{	
				if(showSocialNetworkingAlpha > 0)
				{
					showSocialNetworkingAlpha -= Time.deltaTime;
					
					if(showSocialNetworkingAlpha < 0)
					
						showSocialNetworkingAlpha = 0;
				}
			}	
		}
	}	
	
	
	
}
