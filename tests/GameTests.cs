/*
 * Plays a built game scene frame by frame through Host and checks gameplay: camera placement and
 * shake, ball boosters and the level bar, the ball list, replay time, launch instructions, black
 * holes, the bonus stage countdown, level progression, enemies and what they pay, the tap hint and
 * the touch flipper pad. Build makes the scene, switches its black hole off so its pull leaves the
 * ball alone, keeps the ball and runs one frame before the test acts. Tests that need the hole
 * call GameScene.Build directly. Triggers and collisions are sent by hand rather than by physics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : EngineTest
{
	private GameObject ball;

	private void Build()
	{
		GameScene.Build();
		GameObject.Find("BlackHole").SetActive(false);
		ball = GameObject.Find("Ball");
		Host.Frame();
	}

	/// <summary>
	/// Looks the Player up afresh on each use, so after Host.Reset and a rebuild it finds the new
	/// scene's one.
	/// </summary>
	private static Player Player
	{
		get { return GameObject.Find("Player").GetComponent<Player>(); }
	}

	/// <summary>
	/// Sends the trigger OnTriggerEnter with the other object's collider, as physics would.
	/// GameObject.Find needs the trigger active and named exactly.
	/// </summary>
	private static void Enter(string trigger, GameObject other)
	{
		GameObject.Find(trigger).SendMessage("OnTriggerEnter", other.collider);
	}

	[Fact]
	public void CameraRestsLowerWithTiltAndShakesOnDetonation()
	{
		// A camera angle pref of 1 puts the camera's rest at (0, -90, -150). Detonation moves it
		// off that rest for the next frame, and 25 frames later it is back exactly.
		PlayerPrefs.SetFloat("GameCameraAngle", 1.0f);
		Build();
		Assert.Equal(-90.0f, Camera.main.transform.position.y, 3);
		LevelDirector.Get().OnDetonation();
		Host.Frame();
		Assert.NotEqual(new Vector3(0, -90, -150), Camera.main.transform.position);
		Host.Frames(25);
		Assert.Equal(new Vector3(0, -90, -150), Camera.main.transform.position);
	}

	[Fact]
	public void CameraFollowSitsBehindOneBallEasesHomeWithSeveralAndStaysWithNone()
	{
		PlayerPrefs.SetInt("FirstPersonPlayEnabled", 1);
		Build();
		CameraDirector cam = LevelDirector.Get().GetComponent<CameraDirector>();
		ball.transform.position = new Vector3(10, -20, 0);
		Host.Frame();
		// With one ball at (10, -20, 0) the camera sits 25 below and 90 in front of it.
		Assert.Equal(new Vector3(10, -45, -90), Camera.main.transform.position);
		Camera.main.transform.position = new Vector3(10, 0, -150);
		// A second object tagged and named Ball makes two in play. The resting position then eases
		// from the camera's x of 10 to 9 instead of following, and the rotation is the default.
		MenuScene.Make("Ball", null, Vector3.zero, Vector3.one).tag = "Ball";
		BallManager.Get().UpdateBallArray();
		Assert.Equal(9.0f, cam.GetCameraRestingPosition().x, 3);
		Assert.Equal(cam.defaultRotation, cam.GetCameraRestingRotation());
		// With no balls in play the resting position is wherever the camera already is.
		BallManager.Get().ballsInPlay = new GameObject[0];
		Assert.Equal(new Vector3(10, 0, -150), cam.GetCameraRestingPosition());
	}

	[Fact]
	public void BoostedBallsFillTheLoopBarThenStepTheLevelBarUntilFull()
	{
		Build();
		BallBoosterManager boosters = BallBoosterManager.Get();
		// A ball rising at 10 leaves the booster at 60 and counts one loop. An enemy entering
		// counts nothing.
		ball.rigidbody.velocity = new Vector3(0, 10, 0);
		Enter("BallBoosterTrigger", ball);
		Assert.Equal(60.0f, ball.rigidbody.velocity.y, 3);
		Assert.Contains(Host.played, s => "Eject" == s.clip);
		Assert.Equal(1, boosters.LoopCount);
		Enter("BallBoosterTrigger", GameObject.Find("EnemyTrickSpinner"));
		Assert.Equal(1, boosters.LoopCount);
		// Eight loops in all fill the loop bar, giving a level progress of 1. Five more raise the
		// value to 3, yet after the next frame the bar's x scale is held at 1.
		for (int i = 0; i < 7; ++i)
		{
			Enter("BallBoosterTrigger", ball);
		}
		Assert.Equal(8, boosters.LoopCount);
		Assert.Equal(1.0f, boosters.levelProgress.Value);
		for (int i = 0; i < 5; ++i)
		{
			Enter("BallBoosterTrigger", ball);
		}
		Assert.Equal(3.0f, boosters.levelProgress.Value);
		Host.Frame();
		Assert.Equal(1.0f, boosters.levelProgress.transform.localScale.x);
	}

	[Fact]
	public void EditorKeyLFillsTheLoopBarOnlyInTheEditor()
	{
		Build();
		// The L key fills the bar only when Application.isEditor is set. The first press, outside
		// the editor, leaves the loop count at 0.
		Input.PressKey("l");
		Host.Frame();
		Assert.Equal(0, BallBoosterManager.Get().LoopCount);
		Application.isEditor = true;
		Input.PressKey("l");
		Host.Frame();
		Assert.Equal(8, BallBoosterManager.Get().LoopCount);
		Assert.Equal(1.0f, BallBoosterManager.Get().levelProgress.Value);
	}

	[Fact]
	public void BallListCountsOnlyObjectsTaggedAndNamedBall()
	{
		Build();
		Assert.Equal(1, BallManager.Get().BallCount);
		// The clone is named Ball(Clone) and the made object has no Ball tag, so neither counts
		// until the clone, which copies the ball's tag, is renamed Ball and the array is rebuilt.
		GameObject copy = (GameObject)Object.Instantiate(ball, Vector3.zero, Quaternion.identity);
		MenuScene.Make("Ball", null, Vector3.zero, Vector3.one);
		Host.Frame();
		Assert.Equal(1, BallManager.Get().BallCount);
		copy.name = "Ball";
		Assert.Equal(2, BallManager.Get().UpdateBallArray().Length);
	}

	[Fact]
	public void BallGuardGivesATenSecondReplay()
	{
		Build();
		BallGuard guard = MenuScene.Make("BallGuard", null, Vector3.zero, Vector3.one).AddComponent<BallGuard>();
		guard.player = Player;
		// Activate grants ten seconds of replay, which runs down by 1 over 50 frames of 0.02
		// seconds.
		guard.Activate();
		Assert.Equal(10.0f, Player.replayTimeRemaining);
		Host.Frames(50);
		Assert.Equal(9.0f, Player.replayTimeRemaining, 3);
	}

	[Theory]
	[InlineData(RuntimePlatform.OSXPlayer, "arrow key and then release")]
	[InlineData(RuntimePlatform.Android, "Pull back")]
	public void LaunchInstructionsSweepAndFadeTheArrow(RuntimePlatform platform, string wording)
	{
		// Desktop platforms replace the text with the arrow-key wording, while mobile keeps Pull
		// back. After 25 frames the arrow's height follows a sine sweep and its alpha a fade.
		Application.platform = platform;
		GameObject go = MenuScene.Make("BallLaunchInstructions", null, Vector3.zero, Vector3.one);
		BallLaunchInstructions instructions = go.AddComponent<BallLaunchInstructions>();
		instructions.arrow = MenuScene.Make("Arrow", go.transform, Vector3.zero, Vector3.one).transform;
		instructions.arrow.gameObject.AddComponent<MeshRenderer>();
		instructions.texts = MenuScene.Make("Texts", go.transform, Vector3.zero, Vector3.one).transform;
		instructions.text1 = MenuScene.Make("Text1", instructions.texts, Vector3.zero, Vector3.one).AddComponent<TextMesh>();
		instructions.text1.text = "Pull back";
		instructions.text1.gameObject.AddComponent<MeshRenderer>();
		// The same text mesh fills both slots.
		instructions.text2 = instructions.text1;
		Host.Frames(25);
		Assert.Equal(wording, instructions.text1.text);
		Assert.Equal(2.24765f - 12.0f * Mathf.Sin(0.2f * Mathf.PI), instructions.arrow.position.y, 3);
		Assert.Equal(0.5f * 0.6f, instructions.arrow.renderer.material.color.a, 3);
	}

	[Fact]
	public void BlackHoleGrowsPullsBallsAndEnemiesThenShrinksAndIsGone()
	{
		GameScene.Build();
		Transform hole = GameObject.Find("BlackHole").transform;
		// After 25 frames the hole's scale is 15·sin(0.25π), about 10.6, as it grows toward 15. By
		// then it has pulled the ball upward and the shooter along x. It shrinks 450 frames later
		// and is gone within 30 more.
		Host.Frames(25);
		Assert.Equal(15.0f * Mathf.Sin(0.25f * Mathf.PI), hole.localScale.x, 2);
		Assert.True(GameObject.Find("Ball").rigidbody.velocity.y > 0.0f);
		Assert.True(GameObject.Find("EnemyTrickShooter").rigidbody.velocity.x > 0.0f);
		Host.Frames(450);
		Assert.True(hole.localScale.x < 15.0f);
		Host.Frames(30);
		Assert.Null(GameObject.Find("BlackHole"));
	}

	[Fact]
	public void BlackHoleBouncesOffTheWallsAndAStationaryOneStaysPut()
	{
		// Both holes start at (70, 100, 0). Within 100 frames the moving one's position plus 15
		// lies inside 64 on x and 92 on y, so it has turned back off the walls. After 600 frames
		// it is gone, while the stationary one has neither moved nor grown.
		BlackHole moving = MenuScene.Make("Moving", null, new Vector3(70, 100, 0), Vector3.one).AddComponent<BlackHole>();
		BlackHole still = MenuScene.Make("Still", null, new Vector3(70, 100, 0), Vector3.one).AddComponent<BlackHole>();
		still.stationary = true;
		Host.Frames(100);
		Assert.True(moving.transform.position.x + 15.0f <= 64.0f);
		Assert.True(moving.transform.position.y + 15.0f <= 92.0f);
		Host.Frames(500);
		Assert.Null(GameObject.Find("Moving"));
		Assert.Equal(new Vector3(70, 100, 0), still.transform.position);
		Assert.Equal(Vector3.one, still.transform.localScale);
	}

	[Fact]
	public void BonusStageTicksTheLastTenSecondsFadesAndStartsTheNextLevelOnce()
	{
		// Difficulty pref 2 and next level 3. After 450 frames the seconds text reads 10 with no
		// tick yet. By 974 frames the title is half faded, and 30 frames later the next level has
		// loaded once. Ten ticks at pitch 0.5 have played, NextLevel has gone from 3 to 4, and the
		// save records level 4 at Normal.
		PlayerPrefs.SetInt("Difficulty", 2);
		PlayerPrefs.SetInt("NextLevel", 3);
		Build();
		int loads = 0;
		// Counts each load, so starting the next level twice would show as 2.
		Host.LevelLoaded = level => ++loads;
		Host.Frames(450);
		Assert.Equal("10", GameObject.Find("Sec").GetComponent<TextMesh>().text);
		Assert.DoesNotContain(Host.played, s => "Tick" == s.clip);
		Host.Frames(524);
		Assert.Equal(0.5f, GameObject.Find("Title").renderer.material.color.a, 1);
		Host.Frames(30);
		Assert.Equal(1, loads);
		Assert.Equal(10, Host.played.Count(s => "Tick" == s.clip && 0.5f == s.pitch));
		Assert.Equal(4, PlayerPrefs.GetInt("NextLevel"));
		Assert.Equal(4, SaveGameDirector.GetLevelID());
		Assert.Equal(MenuItemGameDifficulty.Normal, SaveGameDirector.GetDifficulty());
	}

	[Fact]
	public void PastTheFinalLevelTheRunEndsAtTheMainMenu()
	{
		// With boss run mode 1 and NextLevel 5, StartNextLevel ends the run. The next frame loads
		// MainMenu, and the saved game is no longer valid.
		PlayerPrefs.SetInt("BossRunMode", 1);
		PlayerPrefs.SetInt("NextLevel", 5);
		SaveGameDirector.SaveGame(5);
		Build();
		LevelDirector.Get().SendMessage("StartNextLevel");
		Host.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.False(SaveGameDirector.IsSavedGameValid());
	}

	[Fact]
	public void ShooterFiresBulletPairsAndDetonatesOnTheBall()
	{
		Build();
		// After 50 frames the shooter has fired one pair, one bullet going up at 80 and one down
		// at -80. A collision destroys the second on the next frame with a detonate sound, and the
		// first is gone within 30 more frames.
		Host.Frames(50);
		GameObject[] bullets = Host.Objects.Where(go => "EnemyTrickShooterBullet(Clone)" == go.name).ToArray();
		Assert.Equal(2, bullets.Length);
		Assert.Equal(80.0f, bullets[0].rigidbody.velocity.y, 3);
		Assert.Equal(-80.0f, bullets[1].rigidbody.velocity.y, 3);
		bullets[1].SendMessage("OnCollisionEnter", new Collision());
		Host.Frame();
		// The == goes through the Object operator, so a destroyed bullet compares equal to null.
		Assert.True(null == bullets[1]);
		Assert.Contains(Host.played, s => "BulletDetonate" == s.clip);
		Host.Frames(30);
		Assert.True(null == bullets[0]);

		GameObject shooter = GameObject.Find("EnemyTrickShooter");
		// The ball striking the shooter's own collider destroys it and pays 100, which also
		// becomes the normal high score. The ball's strength drops to 0, an explosion and a points
		// text appear, and the camera shakes.
		GameScene.Collide(shooter, shooter.collider, ball);
		Host.Frame();
		Assert.Null(GameObject.Find("EnemyTrickShooter"));
		Assert.Equal(100, Player.score);
		Assert.Equal(100, PlayerPrefs.GetInt("HighScoreNormal"));
		Assert.Equal(0.0f, ball.GetComponent<Ball>().strength);
		Assert.NotNull(GameObject.Find("ExplosionBox"));
		Assert.NotNull(GameObject.Find("EarnedPointsText"));
		Assert.NotEqual(new Vector3(0, 0, -150), Camera.main.transform.position);
	}

	[Fact]
	public void ShooterWithTwoHitpointsTakesTwoHits()
	{
		Build();
		GameObject shooter = GameObject.Find("EnemyTrickShooter");
		// hitpoints is private, so reflection sets it to 2. The first hit gives only a radiant
		// explosion and no points, and the second pays 100 at once, with no frame between.
		typeof(EnemyTrickShooter).GetField("hitpoints", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(shooter.GetComponent<EnemyTrickShooter>(), 2);
		GameScene.Collide(shooter, shooter.collider, ball);
		Host.Frame();
		Assert.NotNull(GameObject.Find("ExplosionRadiant"));
		Assert.Equal(0, Player.score);
		GameScene.Collide(shooter, shooter.collider, ball);
		Assert.Equal(100, Player.score);
	}

	[Fact]
	public void SpaceInvaderDriftsPaysForAnyPartAndLeavesOutOfBoundsUnpaid()
	{
		Build();
		// After 50 frames the invader is at x 5.1 and the Left part's colour offset is 1.6. The
		// ball entering Left pays 1000 and removes Middle as well.
		Host.Frames(50);
		GameObject invader = GameObject.Find("EnemyTrickSpaceInvader");
		Assert.Equal(5.1f, invader.transform.position.x, 3);
		Assert.Equal(1.6f, GameObject.Find("Left").GetComponent<EnemyBase>().colorCycleOffset.x, 3);
		Enter("Left", ball);
		Host.Frame();
		Assert.Equal(1000, Player.score);
		Assert.Null(GameObject.Find("Middle"));

		// Host.Reset clears the scene so Build can run again in the same test. Placed at x 50.05,
		// the invader leaves the bounds within two frames and is removed unpaid.
		Host.Reset();
		Build();
		GameObject.Find("EnemyTrickSpaceInvader").transform.position = new Vector3(50.05f, 60, 0);
		Host.Frames(2);
		Assert.Null(GameObject.Find("EnemyTrickSpaceInvader"));
		Assert.Equal(0, Player.score);
	}

	[Theory]
	[InlineData(0, 50)]
	[InlineData(2, 0)]
	public void SpinnerDeflectsOffOtherCollidersAndDetonatesOnItsOwn(int bossRun, int points)
	{
		// The spinner pays 50 with boss run off and nothing in boss run mode 2. A hit on the
		// Deflector's collider only deflects it with a sound, and a hit on its own collider
		// destroys it.
		PlayerPrefs.SetInt("BossRunMode", bossRun);
		Build();
		GameObject spinner = GameObject.Find("EnemyTrickSpinner");
		GameScene.Collide(spinner, GameObject.Find("Deflector").collider, ball);
		Host.Frame();
		Assert.Contains(Host.played, s => "Deflect" == s.clip);
		Assert.NotNull(GameObject.Find("EnemyTrickSpinner"));
		GameScene.Collide(spinner, spinner.collider, ball);
		Host.Frame();
		Assert.Null(GameObject.Find("EnemyTrickSpinner"));
		Assert.Equal(points, Player.score);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android, -30.0f, false)]
	[InlineData(RuntimePlatform.WindowsPlayer, float.NaN, true)]
	public void TapHintSlidesInAndOutOnMobileThenSwitchesOff(RuntimePlatform platform, float yAtOneSecond, bool enabledAfter)
	{
		// On Android the hint is drawn at y -30 one second in and the component switches itself
		// off afterwards. On Windows it is never drawn, so NaN marks not drawn, and the component
		// stays enabled.
		Application.platform = platform;
		Build();
		FirstTimeInstructions hint = MenuScene.Make("FirstTimeInstructions", null, Vector3.zero, Vector3.one).AddComponent<FirstTimeInstructions>();
		Host.Frames(50);
		string text = "Tap anywhere on your screen\nto use a flipper";
		Assert.Equal(yAtOneSecond, Drawn(text) ? Host.drawn.Find(d => text == d.text).rect.y : float.NaN, 1);
		Host.Frames(700);
		Assert.False(Drawn(text));
		Assert.Equal(enabledAfter, hint.enabled);
	}

	[Fact]
	public void FlipperPadRaisesBothFlippersFromATouchOnceTheBallIsReleased()
	{
		Application.platform = RuntimePlatform.Android;
		Build();
		GameObject pad = MenuScene.Make("FlipperPad", null, new Vector3(0, -60, 0), new Vector3(100, 30, 1));
		pad.AddComponent<BoxCollider>();
		FlipperPad flipperPad = pad.AddComponent<FlipperPad>();
		flipperPad.player = Player;
		flipperPad.gameMenu = pad.AddComponent<GameMenu>();
		flipperPad.flipperScript = new Flipper[] { MenuScene.Make("LeftFlipper", null, Vector3.zero, Vector3.one).AddComponent<Flipper>(), MenuScene.Make("RightFlipper", null, Vector3.zero, Vector3.one).AddComponent<Flipper>() };
		Player.bonusLetters[1].enabled = false;
		Player.bonusLetters[2].enabled = false;
		Touch touch = new Touch();
		// The touch stays on the pad's screen point through every frame until touches is emptied.
		Vector3 at = Camera.main.WorldToScreenPoint(pad.transform.position);
		touch.position = new Vector2(at.x, at.y);
		Input.touches = new Touch[] { touch };

		// Before the ball-release trigger, while tilting and while the main menu shows, the
		// flippers stay at 0. Only after two clear frames do both reach 45 and the bonus letters
		// become false, false, true. Once the touch is gone they drop back to 0 on the next frame.
		Host.Frame();
		Assert.Equal(0.0f, flipperPad.flipperScript[0].transform.localEulerAngles.z);
		pad.SendMessage("OnBallReleaseLockTriggerEnter");
		Player.isTilting = true;
		Host.Frame();
		Player.isTilting = false;
		flipperPad.gameMenu.isMainMenuVisible = true;
		Host.Frame();
		Assert.Equal(0.0f, flipperPad.flipperScript[1].transform.localEulerAngles.z);
		flipperPad.gameMenu.isMainMenuVisible = false;
		Host.Frames(2);
		Assert.Equal(45.0f, flipperPad.flipperScript[0].transform.localEulerAngles.z);
		Assert.Equal(45.0f, flipperPad.flipperScript[1].transform.localEulerAngles.z);
		Assert.Equal(new bool[] { false, false, true }, Player.bonusLetters.Select(r => r.enabled).ToArray());
		Input.touches = new Touch[0];
		Host.Frame();
		Assert.Equal(0.0f, flipperPad.flipperScript[0].transform.localEulerAngles.z);
	}
}
