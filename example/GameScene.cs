/*
 * Builds the Game level's objects under the names and tags its scripts look up, and wires each
 * script's fields to the objects and sound clips it needs. Then it drives a short scripted run.
 * Build must run first, because Play finds the ball, trigger, shooter, invader and player again by
 * name. Play sends trigger and collision messages by hand and advances Host frames. It prints what
 * the scripts did to the booster bars, the score, the enemies and the saved level. Collide fakes
 * one hit between the ball and a collider.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Does the engine's part for the "Game" level: builds its objects under the names the scripts look
/// up, and stands in for the physics that would send the ball through triggers and into enemies.
/// </summary>
public static class GameScene
{
	/// <summary>
	/// Every object in this level gets a uniform scale of 8, and components are added in the order
	/// they are listed.
	/// </summary>
	private static GameObject Make(string name, Transform parent, Vector3 position, params Type[] components)
	{
		GameObject go = MenuScene.Make(name, parent, position, new Vector3(8, 8, 8));
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	public static void Build()
	{
		GameObject cam = Make("Main Camera", null, new Vector3(0, 0, -150), typeof(Camera));
		cam.tag = "MainCamera";
		// Orthographic size is half the visible height, so the camera sees y from -100 to 100,
		// which takes in everything placed here, from the bonus stage at y -80 to the level bar at
		// y 95.
		cam.GetComponent<Camera>().orthographicSize = 100.0f;
		// The BallManager object is made before the ball, whose Start calls BallManager.Get.
		BallManager balls = Make("BallManager", null, Vector3.zero, typeof(BallManager)).GetComponent<BallManager>();

		// LevelDirector's Start, LateUpdate and OnDetonation call GetComponent for the
		// configuration and camera directors, so all four components must sit on this one object.
		GameObject level = Make("LevelDirector", null, Vector3.zero, typeof(LevelDirector), typeof(AchievementDirector), typeof(ConfigurationDirector), typeof(CameraDirector));
		level.GetComponent<AchievementDirector>().sndAchievement = MenuScene.Clip("Achievement");
		level.GetComponent<AchievementDirector>().hudTransform = Make("HUD", null, Vector3.zero, typeof(MeshRenderer)).transform;
		level.GetComponent<ConfigurationDirector>().playfield3D = Make("Playfield3D", null, Vector3.zero, typeof(MeshRenderer)).transform;
		level.GetComponent<ConfigurationDirector>().playfield2D = Make("Playfield2D", null, Vector3.zero, typeof(MeshRenderer)).transform;
		level.GetComponent<ConfigurationDirector>().sceneLight = Make("SceneLight", null, Vector3.zero, typeof(Light)).GetComponent<Light>();
		level.GetComponent<CameraDirector>().ballManager = balls;

		Player player = Make("Player", null, Vector3.zero, typeof(Player)).GetComponent<Player>();
		// The three letter renderers are children of the player, kept in B, O, N order.
		player.bonusLetters = new Renderer[] { Make("Bonus_B", player.transform, Vector3.zero, typeof(MeshRenderer)).renderer, Make("Bonus_O", player.transform, Vector3.zero, typeof(MeshRenderer)).renderer, Make("Bonus_N", player.transform, Vector3.zero, typeof(MeshRenderer)).renderer };

		// The ball starts at y -40 and is tagged Ball before its Ball script is added.
		GameObject ball = Make("Ball", null, new Vector3(0, -40, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer));
		ball.tag = "Ball";
		ball.AddComponent<Ball>();

		BallBoosterManager boosters = Make("BallBoosters", null, new Vector3(0, 90, 0), typeof(BallBoosterManager)).GetComponent<BallBoosterManager>();
		boosters.loopProgress = Make("LoopProgress", boosters.transform, new Vector3(0, 90, 0), typeof(MeshRenderer), typeof(ProgressBar)).GetComponent<ProgressBar>();
		boosters.levelProgress = Make("LevelProgress", boosters.transform, new Vector3(0, 95, 0), typeof(MeshRenderer), typeof(ProgressBar)).GetComponent<ProgressBar>();
		// LevelDirector.OnLoopProgressMax advances this bar through PerformStep.
		boosters.levelProgress.Maximum = 3.0f;
		boosters.levelDirector = level.GetComponent<LevelDirector>();
		BallBoosterTrigger trigger = Make("BallBoosterTrigger", null, new Vector3(-50, 0, 0), typeof(BoxCollider), typeof(BallBoosterTrigger)).GetComponent<BallBoosterTrigger>();
		trigger.ballBoosterManager = boosters;
		// With the (0, 40, 0) velocity Play sets, Ball.OnSpeedBoost would work out (0, 40, 0) +
		// (0, 30, 0) + (0, 1, 0) × 20 = (0, 90, 0) from these two values.
		trigger.boostImpulse = new Vector3(0, 30, 0);
		trigger.forwardBoostImpulse = 20.0f;
		trigger.sndEject = MenuScene.Clip("Eject");

		Make("BlackHole", null, new Vector3(0, 20, 0), typeof(BlackHole));

		GameObject bullet = Make("EnemyTrickShooterBullet", null, Vector3.zero, typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(EnemyTrickShooterBullet));
		bullet.GetComponent<EnemyTrickShooterBullet>().sndDetonate = MenuScene.Clip("BulletDetonate");
		// The bullet template is kept inactive and only handed to the shooter as its bulletPrefab.
		bullet.SetActive(false);
		EnemyTrickShooter shooter = Make("EnemyTrickShooter", null, new Vector3(-30, 40, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(EnemyTrickShooter)).GetComponent<EnemyTrickShooter>();
		// Play counts Enemy-tagged objects for enemies left; the shooter, the spinner and the
		// invader parent carry the tag, but the invader's children do not.
		shooter.tag = "Enemy";
		shooter.bulletPrefab = bullet;
		shooter.sndFire = MenuScene.Clip("Fire");
		shooter.sndDetonate = MenuScene.Clip("Detonate");

		EnemyTrickSpinner spinner = Make("EnemyTrickSpinner", null, new Vector3(30, 40, 0), typeof(Rigidbody), typeof(BoxCollider), typeof(MeshRenderer), typeof(EnemyBase), typeof(EnemyTrickSpinner)).GetComponent<EnemyTrickSpinner>();
		spinner.tag = "Enemy";
		spinner.sndDetonate = MenuScene.Clip("Detonate");
		spinner.sndDeflect = MenuScene.Clip("Deflect");
		// The deflector is a bare collider child of the spinner.
		Make("Deflector", spinner.transform, new Vector3(40, 40, 0), typeof(BoxCollider));

		GameObject invader = Make("EnemyTrickSpaceInvader", null, new Vector3(0, 60, 0));
		invader.tag = "Enemy";
		// Each of the three children sits at the parent's position and carries EnemyBase and
		// EnemyTrickSpaceInvaderChild; Play hits the one named Right.
		foreach (string part in new string[] { "Right", "Middle", "Left" })
		{
			Make(part, invader.transform, invader.transform.position, typeof(BoxCollider), typeof(MeshRenderer), typeof(EnemyBase), typeof(EnemyTrickSpaceInvaderChild));
		}
		// EnemyTrickSpaceInvader is added only once its three children exist, and xvel is set on
		// the component AddComponent returns.
		invader.AddComponent<EnemyTrickSpaceInvader>().xvel = 5.0f;
		invader.GetComponent<EnemyTrickSpaceInvader>().sndDetonate = MenuScene.Clip("Detonate");

		BonusStageDirector bonus = Make("BonusStage", null, new Vector3(0, -80, 0), typeof(BonusStageDirector)).GetComponent<BonusStageDirector>();
		// The four text meshes are children placed at the bonus stage's own position.
		bonus.titleText = Make("Title", bonus.transform, bonus.transform.position, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
		bonus.secText = Make("Sec", bonus.transform, bonus.transform.position, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
		bonus.dotText = Make("Dot", bonus.transform, bonus.transform.position, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
		bonus.msText = Make("Ms", bonus.transform, bonus.transform.position, typeof(MeshRenderer), typeof(TextMesh)).GetComponent<TextMesh>();
		bonus.sndTick = MenuScene.Clip("Tick");
	}

	/// <summary>
	/// What the physics would send when the ball hits part, a collider of receiver's.
	/// </summary>
	public static void Collide(GameObject receiver, Collider part, GameObject ball)
	{
		// The contact point is the part's centre, and the ball is moved there before the message
		// goes out, so the receiver finds the ball where the contact says; hitting the shooter's
		// own collider puts the ball at (-30, 40, 0).
		ContactPoint contact = new ContactPoint();
		contact.point = part.transform.position;
		contact.thisCollider = part;
		Collision collision = new Collision();
		collision.gameObject = ball;
		collision.contacts = new ContactPoint[] { contact };
		ball.transform.position = contact.point;
		// The message goes to receiver while thisCollider names part, which lets a receiver with
		// several colliders tell which one was hit.
		receiver.SendMessage("OnCollisionEnter", collision);
	}

	public static void Play()
	{
		Host.Frames(60);
		GameObject ball = GameObject.Find("Ball");
		BallBoosterManager boosters = BallBoosterManager.Get();
		for (int i = 0; i < 10; ++i)
		{
			// Velocity is reset before every trigger message, so each of the ten boosts starts
			// from the same (0, 40, 0) rather than from the last boost's result.
			ball.rigidbody.velocity = new Vector3(0, 40, 0);
			// The trigger is handed the ball's collider directly, as on a trigger entry.
			GameObject.Find("BallBoosterTrigger").SendMessage("OnTriggerEnter", ball.collider);
			Host.Frame();
		}
		Console.WriteLine("Ten loops: loop bar " + boosters.loopProgress.Value + "/" + boosters.loopProgress.Maximum + ", level bar " + boosters.levelProgress.Value + "/" + boosters.levelProgress.Maximum);

		GameObject shooter = GameObject.Find("EnemyTrickShooter");
		// One hit on the shooter's own collider and one trigger entry on the invader's Right
		// child, then a single frame, come before the score, explosion objects and remaining
		// Enemy-tagged objects are read.
		Collide(shooter, shooter.collider, ball);
		GameObject.Find("Right").SendMessage("OnTriggerEnter", ball.collider);
		Host.Frame();
		// Explosion objects are counted by name prefix, matching the Explosion-plus-type names
		// ExplosionDirector.Create gives.
		Console.WriteLine("Ball into the shooter and the space invader: score " + GameObject.Find("Player").GetComponent<Player>().score + ", explosions " + Host.Objects.Count(go => go.name.StartsWith("Explosion")) + ", enemies left " + GameObject.FindGameObjectsWithTag("Enemy").Length);
		// Lists each distinct clip name played so far, in order of first play.
		Console.WriteLine("Sounds: " + string.Join(", ", Host.played.Select(s => s.clip).Distinct()));

		// Frames run until something changes NextLevel, at most 2000 so the run still ends if
		// nothing does; LevelDirector.StartNextLevel writes it when the next level is within the
		// final one.
		int level = PlayerPrefs.GetInt("NextLevel");
		for (int i = 0; i < 2000 && level == PlayerPrefs.GetInt("NextLevel"); ++i)
		{
			Host.Frame();
		}
		Console.WriteLine("Bonus stage over: next level " + PlayerPrefs.GetInt("NextLevel") + ", saved game at level " + SaveGameDirector.GetLevelID());
	}
}
