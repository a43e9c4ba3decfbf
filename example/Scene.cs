// The host's part, in place of the scene and prefab files that Unity's editor would load: the game scene and its
// prefabs built out of GameObjects. Blank placeholders stand where there would be art and sound clips.
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	static GameObject root, prefabs;

	// A new game: the last scene's objects are destroyed, this one is built inactive, then switched on at once.
	public static void load()
	{
		Host.NewScene();
		// Pausing through GameMenu.onPauseClicked sets timeScale to 0, so without this reset a new
		// game started from a paused one would begin frozen.
		Time.timeScale = 1;
		// Being static, the level number outlives the last game, and setting it to 0 here makes
		// GameMenu.setLevelNo show "Level 1".
		LevelSelect.currentLevelNo = 0;
		root = new GameObject("Scene");
		// Every object made below hangs under root (see make), so going by Unity's rules none of
		// the new components wakes until root is switched on at the end, when all their fields are
		// filled in.
		root.SetActive(false);
		// Templates live under this inactive holder, so their own components never run; only the
		// copies that Instantiate makes from them do.
		prefabs = make("Prefabs");
		prefabs.SetActive(false);

		Sounds sounds = make("Sounds").AddComponent<Sounds>();
		sounds.buttonSoundPrefab = sound("ButtonSound");
		sounds.menuSoundPrefab = sound("MenuSound");
		sounds.lazerSoundPrefab = sound("LazerSound");
		sounds.explosionSoundPrefab = sound("ExplosionSound");
		sounds.hitSoundPrefab = sound("HitSound");

		Explosions explosions = make("Explosions").AddComponent<Explosions>();
		explosions.explosionSmallPrefab = make("ExplosionSmall", prefabs);
		explosions.explosionMediumPrefab = make("ExplosionMedium", prefabs);
		explosions.explosionEnemySmallPrefab = make("ExplosionEnemySmall", prefabs);
		explosions.teleporterPrefab = make("Teleporter", prefabs);

		AllPrefabs all = make("AllPrefabs").AddComponent<AllPrefabs>();
		// The number is how many guns the enemy gets, laid out by enemy().
		all.enemy1Prefab = enemy("Enemy1", 1);
		all.enemy10Prefab = enemy("Enemy10", 2);
		all.enemy30Prefab = enemy("Enemy30", 1);
		all.enemy50Prefab = enemy("Enemy50", 4);
		all.enemy70Prefab = enemy("Enemy70", 1);
		all.enemyBossPrefab = enemy("EnemyBoss", 3);
		all.enemyBoss2Prefab = enemy("EnemyBoss2", 3);
		all.enemyBoss3Prefab = enemy("EnemyBoss3", 5);
		all.enemyLazerBulletPrefab = bullet("EnemyLazerBullet", true);
		all.enemyBeamerPrefab = beamer("EnemyBeamer");
		all.enemyBeamerGreenPrefab = beamer("EnemyBeamerGreen");

		// The player starts at z -50, with the gate at z 100 straight ahead; ShipFollow starts at
		// the same spot but is not a child of the ship, so it does not move with it.
		Ship ship = make("Ship", null, 0, 0, -50).AddComponent<Ship>();
		ship.gameObject.AddComponent<SphereCollider>().radius = 2;
		ship.shipMesh = make("ShipMesh", ship.gameObject);
		ship.leftGun = make("LeftGun", ship.shipMesh, -2, 0, 2);
		ship.rightGun = make("RightGun", ship.shipMesh, 2, 0, 2);
		ship.shieldObject = make("Shield", ship.gameObject);
		ship.shieldObject.SetActive(false);
		ship.shipFollow = make("ShipFollow", null, 0, 0, -50);
		ship.bulletPrefab = bullet("Bullet", false);
		// This makes a chase camera: as a child of the ship it sits 10 up and 20 behind it, tipped
		// 20 degrees down, and moves with it.
		GameObject camera = make("Camera", ship.gameObject, 0, 10, -20);
		camera.transform.localRotation = Quaternion.Euler(20, 0, 0);
		camera.AddComponent<Camera>();

		StarGate gate = make("StarGate", null, 0, 0, 100).AddComponent<StarGate>();
		gate.stargateFarMesh = make("StargateFarMesh", null, 0, 0, 150);
		gate.stargateFarMesh.AddComponent<Spinner>();

		// A loop between the gate and the player
		Waypoints waypoints = make("Waypoints").AddComponent<Waypoints>();
		waypoints.nodes = new GameObject[8];
		for (int i = 0; i < 8; i++)
			waypoints.nodes[i] = make("Waypoint" + i, waypoints.gameObject, 35 * System.MathF.Sin(i * System.MathF.PI / 4), 5, 45 + 50 * System.MathF.Cos(i * System.MathF.PI / 4));

		// Attack nodes in front of the ship, in its line of fire
		Enemies enemies = make("Enemies").AddComponent<Enemies>();
		enemies.nodes = new EnemyNode[5];
		for (int i = 0; i < 5; i++)
		{
			// Node i sits at x = 5i - 10, giving -10, -5, 0, 5 and 10, all at z -15, which is 35
			// units ahead of the ship at z -50.
			EnemyNode node = enemies.nodes[i] = make("EnemyNode" + i, enemies.gameObject, i * 5 - 10, 0, -15).AddComponent<EnemyNode>();
			node.nodeEx = new[] { make("NodeEx0", node.gameObject), make("NodeEx1", node.gameObject, 2, 1, 0), make("NodeEx2", node.gameObject, -2, -1, 3) };
		}

		GameMenu menu = make("GameMenu").AddComponent<GameMenu>();
		menu.scoreText = make("Score", menu.gameObject).AddComponent<Text>();
		menu.hiScoreText = make("HiScore", menu.gameObject).AddComponent<Text>();
		menu.healthBar = make("HealthBar", menu.gameObject).AddComponent<Image>();
		menu.shieldBar = make("ShieldBar", menu.gameObject).AddComponent<Image>();
		menu.pauseMenu = make("PauseMenu", menu.gameObject);
		menu.gameOverMenu = make("GameOverMenu", menu.gameObject);
		menu.congratsMenu = make("CongratsMenu", menu.gameObject);
		menu.pauseMenu.SetActive(false);
		menu.gameOverMenu.SetActive(false);
		menu.congratsMenu.SetActive(false);
		menu.levelText = make("LevelText", menu.gameObject).AddComponent<LevelText>();
		menu.levelText.title = make("LevelTitle", menu.levelText.gameObject);
		// The level number's Text sits on the title object itself, so it disappears whenever
		// LevelText hides the title.
		menu.levelNoText = menu.levelText.title.AddComponent<Text>();

		make("LevelSelect").AddComponent<LevelSelect>();
		make("GoogleAnalytics").AddComponent<GoogleAnalyticsV3>();

		root.SetActive(true);
	}

	static GameObject make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		// A null parent means root, so nothing is left outside the scene, and the position is
		// local to whichever parent is used.
		go.transform.SetParent((parent ?? root).transform);
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	static GameObject sound(string name)
	{
		GameObject go = make(name, prefabs);
		go.AddComponent<AudioSource>();
		return go;
	}

	static GameObject enemy(string name, int guns)
	{
		EnemyShip ship = make(name, prefabs).AddComponent<EnemyShip>();
		ship.gameObject.AddComponent<SphereCollider>().radius = 3;
		ship.enemyMesh = make("Mesh", ship.gameObject);
		ship.enemyFollow = make("Follow", ship.gameObject, 0, 0, 5);
		ship.guns = new GameObject[guns];
		for (int i = 0; i < guns; i++)
			ship.guns[i] = make("Gun" + i, ship.enemyMesh, i * 2 - guns + 1, 0, 2);
		return ship.gameObject;
	}

	static GameObject bullet(string name, bool isEnemy)
	{
		Bullet b = make(name, prefabs).AddComponent<Bullet>();
		b.isEnemy = isEnemy;
		b.gameObject.AddComponent<SphereCollider>().radius = 0.5f;
		return b.gameObject;
	}

	// The beam: a long thin box on a child, grown from nothing by the Beamer
	static GameObject beamer(string name)
	{
		Beamer b = make(name, prefabs).AddComponent<Beamer>();
		BoxCollider beam = make("Beam", b.gameObject).AddComponent<BoxCollider>();
		// With its centre 50 ahead and a length of 100, the box reaches from the Beam's origin to
		// 100 units forward instead of straddling it.
		beam.center = new Vector3(0, 0, 50);
		beam.size = new Vector3(1, 1, 100);
		b.transform.localScale = Vector3.zero;
		return b.gameObject;
	}
}
