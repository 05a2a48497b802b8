/*
 * Builds the main menu scene and plays a player's part in it. Build fills a static table of sphere
 * transforms, one per menu and spaced along x. It makes a MenuTree at each sphere with its items,
 * hides every tree but the main one, and wires MainMenu and MainMenuTransitionManager onto one
 * object named MainMenu. Click and PressEscape feed input through Host and then call Settle, which
 * runs frames until that transition manager stops moving the camera or is gone. Clickable and
 * VisibleItems find items by name among Host.Objects, preferring each item's _Mesh child collider,
 * so duplicate names resolve to whichever copy is currently enabled.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Does the engine's part for the main menu: builds the objects the scripts look up, under their
/// names, and points and clicks as a player would.
/// </summary>
public static class MenuScene
{
	/// <summary>
	/// Keyed by sphere name; Build clears and refills it, so a rebuild after returning to the menu
	/// replaces the previous build's transforms.
	/// </summary>
	private static Dictionary<string, Transform> spheres = new Dictionary<string, Transform>();

	/// <summary>
	/// The parent is set before position and scale, so position is taken as a world position and
	/// scale as local to the new parent.
	/// </summary>
	public static GameObject Make(string name, Transform parent, Vector3 position, Vector3 scale)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		go.transform.localScale = scale;
		return go;
	}

	/// <summary>
	/// A clip carries only its name, which Program and GameScene print for played sounds.
	/// </summary>
	public static AudioClip Clip(string name)
	{
		AudioClip clip = new AudioClip();
		clip.name = name;
		return clip;
	}

	/// <summary>
	/// The tree is placed at its sphere's position; the four pure menu trees get an empty
	/// guiComponentName.
	/// </summary>
	private static MenuTree Tree(string name, string sphere, string gui)
	{
		MenuTree tree = Make(name, null, spheres[sphere].position, Vector3.one).AddComponent<MenuTree>();
		tree.guiComponentName = gui;
		return tree;
	}

	// An item is an object with a MainMenuItem and a child mesh that the menu picks on layer 18.
	private static MainMenuItem Item(string name, Transform parent, int row, string sphere, MenuTree target)
	{
		// Rows run down from 24 above the parent in steps of 8, and 5 towards the camera: row 0
		// sits at y +24, row 6 (every Back) at y -24 and row 7 at y -32; an item with no parent is
		// placed relative to Sphere_Main.
		Vector3 at = ((null != parent) ? parent.position : spheres["Sphere_Main"].position) + new Vector3(0, 24 - 8 * row, -5);
		GameObject go = Make(name, parent, at, Vector3.one);
		go.AddComponent<MeshRenderer>();
		// The clickable part is this 30 by 6 child, which Clickable finds by the exact name plus
		// _Mesh.
		GameObject mesh = Make(name + "_Mesh", go.transform, at, new Vector3(30, 6, 1));
		mesh.layer = 18;
		mesh.AddComponent<BoxCollider>();
		mesh.AddComponent<MeshRenderer>();
		MainMenuItem item = go.AddComponent<MainMenuItem>();
		// sphere may be null for items that move nowhere, and translateMenuItem is true exactly
		// when a target tree is given.
		item.targetSphere = (null != sphere) ? spheres[sphere] : null;
		item.targetMenuTree = target;
		item.translateMenuItem = (null != target);
		return item;
	}

	private static void Items(MenuTree tree, params string[] names)
	{
		for (int i = 0; i < names.Length; ++i)
		{
			// Each item targets the sphere named after it and starts a game; for example Easy
			// targets Sphere_Easy at x 600.
			Item(names[i], tree.transform, i, "Sphere_" + names[i], null).isStartingGame = true;
		}
	}

	public static MainMenu Build()
	{
		// The order of this list fixes each sphere's x as index times 200, so Sphere_Main is at 0
		// and Sphere_Veltetro, the sixteenth, is at 3000.
		string[] names = { "Main", "NewGame", "Difficulty", "Easy", "Normal", "Hard", "Endurance", "BossRun_Alpha", "BossRun_Bravo", "Continue", "Scores", "Options", "Achievements", "Unlocks", "Feedback", "Veltetro" };
		Application.loadedLevelName = "MainMenu";
		spheres.Clear();
		for (int i = 0; i < names.Length; ++i)
		{
			spheres["Sphere_" + names[i]] = Make("Sphere_" + names[i], null, new Vector3(200 * i, 0, 0), Vector3.one).transform;
		}
		// The score toggle's left half lies left of x -46.7, where MainMenu splits its clicks.
		spheres["Sphere_Scores"].position = new Vector3(-46.7f, 200, 0);
		// The camera starts at Sphere_Main's x and y, and its orthographic half-height of 40
		// covers y from -40 to 40 around it.
		GameObject cam = Make("Main Camera", null, new Vector3(0, 0, -100), Vector3.one);
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>().orthographicSize = 40.0f;

		MenuTree mainTree = Tree("MainMenuTree", "Sphere_Main", "");
		MenuTree newGame = Tree("NewGameTree", "Sphere_NewGame", "");
		MenuTree difficulty = Tree("DifficultyTree", "Sphere_Difficulty", "");
		// The continue tree shares Sphere_Scores with the scores tree.
		MenuTree continueGame = Tree("ContinueTree", "Sphere_Scores", "");
		MenuTree scores = Tree("ScoresTree", "Sphere_Scores", "ScoresMenuGUI");
		MenuTree options = Tree("OptionsTree", "Sphere_Options", "OptionsMenuGUI");
		MenuTree achievements = Tree("AchievementsTree", "Sphere_Achievements", "AchievementMenuGUI");
		MenuTree unlocks = Tree("UnlocksTree", "Sphere_Unlocks", "UnlocksMenuGUI");
		MenuTree feedback = Tree("FeedbackTree", "Sphere_Feedback", "FeedbackSubmitGUI");

		// Rows 0 to 5 each name a target sphere and tree; row 6 targets only a sphere.
		Item("Play", mainTree.transform, 0, "Sphere_NewGame", newGame);
		Item("Options", mainTree.transform, 1, "Sphere_Options", options);
		Item("Achievements", mainTree.transform, 2, "Sphere_Achievements", achievements);
		Item("Unlocks", mainTree.transform, 3, "Sphere_Unlocks", unlocks);
		Item("Scores", mainTree.transform, 4, "Sphere_Scores", scores);
		Item("Feedback", mainTree.transform, 5, "Sphere_Feedback", feedback);
		// MainMenu shows the Veltetro links on arriving at their sphere as it does on launching a game.
		Item("Veltetro", mainTree.transform, 6, "Sphere_Veltetro", null).isStartingGame = true;
		Items(newGame, "Easy", "Normal", "Hard", "Endurance", "BossRun_Alpha", "BossRun_Bravo");
		// Easy, Normal and Hard now exist twice, under the new game and difficulty trees, and
		// Clickable tells them apart only by which copy is enabled and active.
		Items(difficulty, "Easy", "Normal", "Hard");
		Items(continueGame, "Continue");
		// Sits at row 1 below Continue; the reference is kept so MainMenu receives it as
		// newGameButtonInContinueMenu.
		MainMenuItem newGameInContinue = Item("NewGame", continueGame.transform, 1, "Sphere_NewGame", newGame);
		// The score toggle has no target and sits at row 0 of the scores tree, centred at x -46.7,
		// so Click with a negative offsetX lands on its left half.
		Item("ScoreToggle", scores.transform, 0, null, null).isScoreToggle = true;
		Item("SubmitFeedback", feedback.transform, 0, null, null);
		foreach (MenuTree tree in new MenuTree[] { newGame, difficulty, continueGame, scores, options, achievements, unlocks, feedback })
		{
			// Every tree but the main one gets its own Back at row 6, so eight objects share the
			// name Back.
			Item("Back", tree.transform, 6, null, null);
		}

		// The checkbox has no _Mesh child, so Clickable uses its own 4 by 4 collider; its two
		// materials are told apart by name.
		GameObject checkbox = Make("HighQuality", options.transform, options.transform.position + new Vector3(0, 10, -5), new Vector3(4, 4, 1));
		checkbox.AddComponent<BoxCollider>();
		checkbox.AddComponent<MeshRenderer>();
		Checkbox check = checkbox.AddComponent<Checkbox>();
		check.prefName = "HighQuality";
		check.checkedTexture = new Material();
		check.checkedTexture.name = "Checked";
		check.uncheckedTexture = new Material();
		check.uncheckedTexture.name = "Unchecked";
		check.sndMenuPress = Clip("MenuPress");

		// This detail button is likewise clicked through its own collider.
		GameObject detail = Make("LaunchEndurance", achievements.transform, achievements.transform.position + new Vector3(0, 24, -5), new Vector3(30, 6, 1));
		detail.AddComponent<BoxCollider>();
		detail.AddComponent<AchievementDetailButton>().type = EAchievementDetailButtonType.LaunchEnduranceMode;
		Make("LaunchEndurance_Background", detail.transform, detail.transform.position, Vector3.one).AddComponent<MeshRenderer>();
		GameObject label = Make("LaunchEndurance_Text", detail.transform, detail.transform.position, Vector3.one);
		label.AddComponent<MeshRenderer>();
		label.AddComponent<TextMesh>().text = "Endurance";

		// Every tree but the main one starts hidden, after all its items and its Back are made.
		foreach (MenuTree tree in new MenuTree[] { newGame, difficulty, continueGame, scores, options, achievements, unlocks, feedback })
		{
			LevelDirector.EnableRecurse(tree.transform, false);
		}
		// Quit and Instructions have no parent, so both sit at row 7 under Sphere_Main, at (0,
		// -32, -5), and start hidden.
		MainMenuItem quit = Item("Quit", null, 7, null, null);
		MainMenuItem instructions = Item("Instructions", null, 7, null, null);
		LevelDirector.EnableRecurse(quit.transform, false);
		LevelDirector.EnableRecurse(instructions.transform, false);
		GameObject bravo = GameObject.Find("BossRun_Bravo");
		// The lock overlay is placed at the Bravo button, of which Build makes exactly one.
		GameObject bravoLock = Make("BravoLock", null, bravo.transform.position, Vector3.one);
		bravoLock.AddComponent<MeshRenderer>();
		GameObject fadePlane = Make("CameraFadePlane", cam.transform, cam.transform.position, Vector3.one);
		// The fade plane rides on the camera with its renderer off.
		fadePlane.AddComponent<MeshRenderer>().enabled = false;

		// Every menu component sits on this one object, which Transitions and Program's Report
		// look up by the name MainMenu.
		GameObject go = Make("MainMenu", null, Vector3.zero, Vector3.one);
		MainMenuTransitionManager transitions = go.AddComponent<MainMenuTransitionManager>();
		transitions.mainMenuSphere = spheres["Sphere_Main"];
		transitions.mainMenuTree = mainTree;
		MainMenu menu = go.AddComponent<MainMenu>();
		menu.transitionManager = transitions;
		menu.menuOrientation_MainMenu = spheres["Sphere_Main"];
		menu.dummy = Make("Dummy", null, Vector3.zero, Vector3.one).transform;
		menu.cameraFadePlane = fadePlane.transform;
		menu.veltetroMenuSphereTransform = spheres["Sphere_Veltetro"];
		menu.feedbackMenuSphereTransform = spheres["Sphere_Feedback"];
		menu.sndTransition = Clip("Transition");
		menu.sndMenuPress = Clip("MenuPress");
		menu.newGameMenuTree = newGame;
		menu.difficultyMenuSphere = spheres["Sphere_Difficulty"];
		menu.difficultyMenuTree = difficulty;
		menu.continueGameMenuTree = continueGame;
		menu.feedbackMenuTree = feedback;
		menu.newGameButtonInContinueMenu = newGameInContinue;
		menu.optionsMenuGUI = go.AddComponent<OptionsMenuGUI>();
		menu.feedbackSubmitGUI = go.AddComponent<FeedbackSubmitGUI>();
		menu.feedbackSubmitGUI.feedbackAddress = "feedback@example.com";
		menu.unlockMenuGUI = go.AddComponent<UnlocksMenuGUI>();
		menu.scoresMenuGUI = go.AddComponent<ScoresMenuGUI>();
		menu.mainMenuVeltetroOptions = go.AddComponent<MainMenuVeltetroOptions>();
		menu.mainMenuVeltetroOptions.links = new string[] { "http://example.com/games" };
		menu.achievementMenuGUI = go.AddComponent<AchievementMenuGUI>();
		menu.achievementMenuGUI.visibleItemCount = 5;
		menu.achievementMenuGUI.lockIcon = (Texture2D)Resources.Load("Textures/Lock");
		menu.achievementMenuGUI.upTex = (Texture2D)Resources.Load("Textures/Up");
		menu.achievementMenuGUI.downTex = (Texture2D)Resources.Load("Textures/Down");
		menu.achievementMenuGUI.scrollViewMobileTouchDirector = go.AddComponent<ScrollViewMobileTouchDirector>();
		// The achievements list is bounded by a 60 by 60 box at the achievements sphere.
		GameObject bounding = Make("AchievementsBounding", null, spheres["Sphere_Achievements"].position, new Vector3(60, 60, 1));
		menu.achievementMenuGUI.boundingTransform = bounding.transform;
		menu.achievementMenuGUI.boundingMesh = bounding.AddComponent<MeshFilter>();
		menu.bravoButton = bravo;
		menu.bravoButtonBackground = GameObject.Find("BossRun_Bravo_Mesh");
		menu.bravoBackgroundRenderer = menu.bravoButtonBackground.renderer;
		menu.bravoLockRenderer = bravoLock.renderer;
		menu.quitButton = quit.gameObject;
		menu.instructionsButton = instructions.gameObject;
		return menu;
	}

	/// <summary>
	/// Looked up on every call, so it turns null as soon as no MainMenu object can be found, which
	/// Settle and Program use to tell the menu has gone.
	/// </summary>
	public static MainMenuTransitionManager Transitions
	{
		get
		{
			GameObject go = GameObject.Find("MainMenu");
			return (null != go) ? go.GetComponent<MainMenuTransitionManager>() : null;
		}
	}

	/// <summary>
	/// Runs frames until the camera stops or the menu is gone.
	/// </summary>
	public static void Settle()
	{
		// One frame always runs first, even when the camera is still; the 500-frame cap ends a
		// camera move that never finishes.
		Host.Frame();
		for (int i = 0; i < 500 && null != Transitions && Transitions.IsMovingCamera(); ++i)
		{
			Host.Frame();
		}
	}

	/// <summary>
	/// The object of that name whose collider (its own or its mesh's) can be hit now, or null.
	/// </summary>
	public static Collider Clickable(string name)
	{
		// Objects are checked in Host.Objects order and the first match with an enabled collider
		// active in the hierarchy wins, so hidden copies of a shared name such as Back are
		// skipped.
		foreach (GameObject go in Host.Objects)
		{
			if (go.name != name)
			{
				continue;
			}
			// An item's mesh child holds the collider when present; otherwise the object's own
			// collider is used, as for the checkbox.
			Transform mesh = go.transform.Find(name + "_Mesh");
			Collider c = (null != mesh) ? mesh.collider : go.collider;
			if (null != c && c.enabled && c.gameObject.activeInHierarchy)
			{
				return c;
			}
		}
		return null;
	}

	/// <summary>
	/// Points at the item and clicks it, offsetX world units right of its centre, then lets the
	/// camera settle. False when no such item can be clicked.
	/// </summary>
	public static bool Click(string name, float offsetX = 0.0f)
	{
		Collider c = Clickable(name);
		if (null == c)
		{
			return false;
		}
		// One frame runs with the pointer in place before the button press; for the score toggle,
		// 30 wide at x -46.7, offsetX -5 aims at x -51.7, inside its left half.
		Input.mousePosition = Camera.main.WorldToScreenPoint(c.bounds.center + new Vector3(offsetX, 0, 0));
		Host.Frame();
		Input.PressMouseButton(0);
		Settle();
		return true;
	}

	public static void PressEscape()
	{
		Input.PressKey("escape");
		Settle();
	}

	/// <summary>
	/// The items a player can see and point at now.
	/// </summary>
	public static List<string> VisibleItems()
	{
		List<string> items = new List<string>();
		foreach (GameObject go in Host.Objects)
		{
			// _Mesh children are skipped so each item is reported under its own name; a name with
			// no clickable copy gets an off-screen point.
			Collider c = go.name.EndsWith("_Mesh") ? null : Clickable(go.name);
			Vector3 p = (null != c) ? Camera.main.WorldToScreenPoint(c.bounds.center) : new Vector3(-1, -1, 0);
			// A name is kept only when its collider's centre projects inside the screen rectangle
			// and is not listed yet, so the eight Backs appear at most once.
			if (null != c && !items.Contains(go.name) && p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height)
			{
				items.Add(go.name);
			}
		}
		return items;
	}
}
