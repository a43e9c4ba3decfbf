using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

// One test a job, each run from the loaded scene.
public class JobTests
{
	[Fact]
	public void StartShowsLevelOneAndTheHiScoreThenTheTitleGivesWayToTheGate()
	{
		PlayerPrefs.SetInt("hiScore", 7);
		Play.load();
		Play.seconds(1);
		GameMenu menu = GameMenu.instance;
		Assert.Equal("Level 1", menu.levelNoText.text);
		Assert.Equal("7", menu.hiScoreText.text);
		Assert.True(menu.levelText.title.activeSelf);
		Assert.False(menu.levelText.started);
		Assert.Equal(0, StarGate.instance.transform.localScale.x);
		Play.seconds(2.1f);
		Assert.True(menu.levelText.started);
		Assert.False(menu.levelText.title.activeSelf);
		Play.seconds(2);
		Assert.True(StarGate.instance.transform.localScale.x > 0.9f);
		Assert.True((StarGate.instance.transform.rotation * Vector3.forward).x < -0.2f);
	}

	[Fact]
	public void FlyingMovesTheShipSidewaysToTheScreenEdgesAndPitchesItsMesh()
	{
		Play.load();
		Ship ship = Ship.instance;
		Input.SetAxis("Horizontal", 1);
		Play.seconds(0.5f);
		float x = ship.transform.position.x;
		Assert.True(x > 5);
		Assert.InRange(ship.shipFollow.transform.position.x, 1, x - 3);
		Play.seconds(1);
		Assert.Equal(12.44f, ship.maxCorner, 2);
		Assert.Equal(ship.maxCorner, ship.transform.position.x);
		GameMenu.holovitMode = true;
		Play.seconds(2);
		Assert.Equal(-ship.maxCorner, ship.transform.position.x);
		GameMenu.holovitMode = false;
		Input.SetAxis("Horizontal", 0);
		ship.touchControllerH = 1;
		Play.seconds(0.5f);
		Assert.True(ship.transform.position.x > -ship.maxCorner + 5);
		Assert.True((ship.shipMesh.transform.localRotation * Vector3.forward).y == 0);
		ship.touchControllerV = 1;
		Play.seconds(0.5f);
		Assert.True((ship.shipMesh.transform.localRotation * Vector3.forward).y > 0.3f);
	}

	[Fact]
	public void FiringGivesTwoBulletsFromTheGunsEveryPointFifteenSeconds()
	{
		Play.load();
		Ship ship = Ship.instance;
		Input.SetButton("Fire1", true);
		int frames = 0;
		while (Object.FindObjectsOfType<Bullet>().Length == 0 && frames++ < 60)
			Host.Frame(1 / 60f);
		Assert.InRange(frames, 9, 11);
		Bullet[] pair = Object.FindObjectsOfType<Bullet>();
		Assert.Equal(2, pair.Length);
		Assert.Equal(ship.leftGun.transform.position, pair[0].transform.position);
		Assert.Equal(ship.rightGun.transform.position, pair[1].transform.position);
		Play.seconds(0.2f);
		Assert.Equal(4, Object.FindObjectsOfType<Bullet>().Length);
		Assert.Equal(4, Play.count("LazerSound"));
		Assert.True(pair[0].transform.position.z > ship.leftGun.transform.position.z + 20);
		Input.SetButton("Fire1", false);
		Play.seconds(1.75f);
		Assert.True(pair[0]);
		Play.seconds(0.1f);
		Assert.False(pair[0]);
	}

	[Fact]
	public void TheShieldStartsWhenFullDrainsBlocksDamageThenRefills()
	{
		Play.load(false);
		Ship ship = Ship.instance;
		Play.seconds(5);
		Input.SetButton("Fire2", true);
		Play.seconds(0.1f);
		Assert.False(ship.shieldRunning);
		Input.SetButton("Fire2", false);
		Play.seconds(8.1f);
		Assert.Equal(1, GameMenu.instance.shieldBar.fillAmount);
		Input.SetButton("Fire2", true);
		Play.seconds(1 / 60f);
		Input.SetButton("Fire2", false);
		Assert.True(ship.shieldRunning);
		Assert.True(ship.shieldObject.activeSelf);
		Play.seconds(1);
		Assert.InRange(ship.shield, 65, 72);
		Assert.Equal(ship.shield / 100, GameMenu.instance.shieldBar.fillAmount);
		Play.shoot(AllPrefabs.enemyLazerBullet, ship.transform.position, 5);
		Play.seconds(0.1f);
		Assert.Equal(100, ship.energy);
		Play.seconds(2.5f);
		Assert.False(ship.shieldRunning);
		Assert.False(ship.shieldObject.activeSelf);
		float shield = ship.shield;
		Play.seconds(1);
		Assert.Equal(shield + 10, ship.shield, 3);
	}

	[Fact]
	public void PauseShowsItsMenuAndStopsGameTimeUntilPressedAgain()
	{
		Play.load();
		GameMenu menu = GameMenu.instance;
		Input.SetButton("Fire3", true);
		Play.seconds(1);
		Assert.True(menu.pauseMenu.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.False(menu.levelText.started);
		Assert.Equal(1, Play.count("ButtonSound"));
		Input.SetButton("Fire3", false);
		Play.seconds(5);
		Assert.False(menu.levelText.started);
		Input.SetButton("Fire3", true);
		Play.seconds(1 / 60f);
		Assert.False(menu.pauseMenu.activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void AnEndedWaveBeginsTheNextLevel()
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		Play.load();
		Ship ship = Ship.instance;
		while (LevelSelect.currentLevelNo == 0)
		{
			foreach (EnemyShip e in Play.enemies)
				Object.Destroy(e.gameObject);
			ship.energy = 60;
			Host.Frame(1 / 60f);
		}
		Console.SetOut(console);
		GameMenu menu = GameMenu.instance;
		Assert.Equal(120, menu.score);
		Assert.Equal(100, ship.energy);
		Assert.Equal(1, menu.healthBar.fillAmount);
		Assert.Equal("Level 2", menu.levelNoText.text);
		Assert.Contains("Analytics: Level2", log.ToString());
		Assert.False(menu.levelText.started);
		Vector3[] teleports = Object.FindObjectsOfType<Transform>().Where(t => t.name == "Teleporter").Select(t => t.position).ToArray();
		Assert.Equal(new[] { StarGate.instance.transform.position, StarGate.instance.stargateFarMesh.transform.position }, teleports);
	}

	[Fact]
	public void AnEnemyGrowsInFliesTheCircuitTakesANodeFiresThenGoesBack()
	{
		Play.load();
		Play.seconds(2.05f);
		EnemyShip enemy = Assert.Single(Play.enemies);
		Assert.True(enemy.enemyMesh.transform.localScale.x < 0.5f);
		Play.seconds(1);
		Assert.True(enemy.enemyMesh.transform.localScale.x > 0.9f);
		int frames = 0;
		while (enemy.state == enemyStates.rotate && frames++ < 1200)
			Host.Frame(1 / 60f);
		EnemyNode node = enemy.enemyNode;
		Assert.Equal(enemyStates.gotoNode, enemy.state);
		Assert.Same(enemy, node.enemy);
		Play.seconds(3);
		Assert.True(Vector3.Distance(enemy.transform.position, node.getNodePos()) < 2);
		Assert.True((enemy.transform.rotation * Vector3.forward).z < -0.9f);
		Assert.Contains(Object.FindObjectsOfType<Bullet>(), b => b.isEnemy);
		Play.seconds(enemy.ai.warTimerWait);
		Assert.Equal(enemyStates.rotate, enemy.state);
		Assert.Null(enemy.enemyNode);
		Assert.NotSame(enemy, node.enemy);
	}

	[Fact]
	public void EnemyWeaponsFireLazersAndBeamsFromTheirGuns()
	{
		Play.load();
		Play.seconds(2.05f);
		EnemyShip enemy = Play.enemies[0];
		for (int i = 0; i < 120; i++)
		{
			enemy.fire();
			Host.Frame(1 / 60f);
			if (i == 30)
				Assert.True(Vector3.Distance(enemy.guns[0].transform.position, Object.FindObjectsOfType<Bullet>()[0].transform.position) < 1.5f);
		}
		Bullet[] shots = Object.FindObjectsOfType<Bullet>();
		Assert.Equal(3, shots.Length);
		Assert.All(shots, b => Assert.True(b.isEnemy && b.speed == 50 && b.power == 1));

		Beamer beamer = beam(2, "EnemyBeamer", out enemy);
		Play.seconds(0.1f);
		Assert.Equal(enemy.guns[0].transform.position, beamer.transform.position);
		Assert.InRange(beamer.transform.localScale.x, 0.2f, 0.6f);
		Play.seconds(0.9f);
		Assert.InRange(beamer.transform.localScale.x, 1.01f, 1.1f);
		Play.seconds(0.6f);
		Assert.Equal(0, beamer.transform.localScale.x);
		Play.seconds(0.5f);
		Assert.False(beamer);
		beamer = beam(4, "EnemyBeamerGreen", out enemy);
		Assert.Equal(2, beamer.power);
		Object.Destroy(enemy.gameObject);
		Play.seconds(2 / 60f);
		Assert.False(beamer);
	}

	static Beamer beam(int level, string name, out EnemyShip enemy)
	{
		Play.load();
		LevelSelect.currentLevelNo = level;
		Play.seconds(2.05f);
		enemy = Play.enemies[0];
		while (Object.FindObjectsOfType<Beamer>().Length == 0)
		{
			enemy.fire();
			Host.Frame(1 / 60f);
		}
		Beamer beamer = Object.FindObjectsOfType<Beamer>()[0];
		Assert.Equal(name, beamer.name);
		return beamer;
	}

	[Fact]
	public void PlayerBulletsWearDownAnEnemyUntilItExplodesForItsScore()
	{
		Play.load();
		Play.seconds(2.05f);
		EnemyShip enemy = Play.enemies[0];
		Bullet shot = Play.shoot(Ship.instance.bulletPrefab, enemy.transform.position, 1);
		Play.seconds(1 / 60f);
		Assert.False(shot);
		Assert.Equal(2, enemy.energy);
		Assert.Equal(1, Play.count("ExplosionEnemySmall"));
		Assert.Equal(1, Play.count("HitSound"));
		Play.shoot(Ship.instance.bulletPrefab, enemy.transform.position, 2);
		Play.seconds(1 / 60f);
		Assert.False(enemy);
		Assert.False(enemy.enemyFollow);
		Assert.Equal(3, GameMenu.instance.score);
		Assert.Equal(1, Play.count("ExplosionSmall"));
		Assert.Equal(1, Play.count("ExplosionSound"));
	}

	[Fact]
	public void BulletsAndBeamsWearDownTheShipUntilTheGameEnds()
	{
		Play.load(false);
		Ship ship = Ship.instance;
		Play.seconds(3.1f);
		Play.shoot(AllPrefabs.enemyLazerBullet, ship.transform.position, 5);
		Play.seconds(1 / 60f);
		Assert.Equal(95, ship.energy, 1);
		Assert.Equal(0.95f, GameMenu.instance.healthBar.fillAmount, 2);
		Play.seconds(1);
		Assert.Equal(96, ship.energy, 1);

		GameObject gun = new GameObject("Gun");
		gun.transform.position = new Vector3(0, 0, -20);
		gun.transform.rotation = Quaternion.Euler(0, 180, 0);
		Beamer beamer = Object.Instantiate(AllPrefabs.enemyBeamer).GetComponent<Beamer>();
		beamer.gunTransform = gun.transform;
		beamer.power = 2;
		int hits = 0;
		for (int i = 0; i < 60; i++)
		{
			float energy = ship.energy;
			Host.Frame(1 / 60f);
			if (ship.energy < energy)
			{
				Assert.Equal(energy + 1 / 60f - 2, ship.energy, 3);
				hits++;
			}
		}
		Assert.InRange(hits, 8, 10);

		Play.shoot(AllPrefabs.enemyLazerBullet, ship.transform.position, 1000);
		Play.seconds(1 / 60f);
		Assert.False(ship.gameObject.activeSelf);
		Assert.Null(Camera.main.transform.parent);
		Assert.Equal(0.1f, Time.timeScale);
		Assert.True(GameMenu.instance.gameOverMenu.activeSelf);
		Assert.Equal(1, Play.count("ExplosionMedium"));
		Assert.Equal(1, Play.count("MenuSound"));
	}

	[Fact]
	public void EachSoundPlaysItsOwnObjectForASecondUnlessSoundIsOff()
	{
		Play.load();
		Play.seconds(1 / 60f);
		Sounds sounds = Sounds.instance;
		Action play = () => { sounds.buttonPlay(); sounds.menuPlay(); sounds.lazerPlay(0.3f); sounds.explosionPlay(0.6f); sounds.hitPlay(0.9f); };
		play();
		AudioSource[] playing = Object.FindObjectsOfType<AudioSource>();
		Assert.Equal(new[] { "ButtonSound", "MenuSound", "LazerSound", "ExplosionSound", "HitSound" }, playing.Select(a => a.name));
		Assert.Equal(new[] { 1, 1, 0.3f, 0.6f, 0.9f }, playing.Select(a => a.volume));
		Assert.All(playing, a => Assert.True(a.isPlaying));
		Play.seconds(1.05f);
		Assert.Empty(Object.FindObjectsOfType<AudioSource>());
		Sounds.active = false;
		play();
		Assert.Empty(Object.FindObjectsOfType<AudioSource>());
	}

	[Fact]
	public void TheSpinnerTurnsTheFarGateAboutItsUpAxis()
	{
		Play.load();
		Play.seconds(1);
		Vector3 forward = StarGate.instance.stargateFarMesh.transform.rotation * Vector3.forward;
		Assert.Equal(-MathF.Sin(50 * Mathf.Deg2Rad), forward.x, 3);
		Assert.Equal(0, forward.y, 3);
	}

	[Fact]
	public void HelperFuncsNameAndCloseNumbers()
	{
		Assert.Equal(new[] { "1st", "2nd", "3rd", "4th" }, new[] { 1, 2, 3, 4 }.Select(HelperFuncs.convertPosToStr));
		Assert.Equal("01:15:50", HelperFuncs.convertTime(75.5f));
		Assert.Equal(new Vector3(1, 2, 3), HelperFuncs.absDiffVector3(new Vector3(1, -2, 3), new Vector3(0, 0, 6)));
		Assert.Equal(new[] { -1f, 0, 1 }, new[] { -3f, 0, 2 }.Select(HelperFuncs.yetiSign));
		Time.deltaTime = 0.1f;
		Assert.Equal(1, HelperFuncs.smoothClose(0, 10, 1, 0.01f), 4);
		Assert.Equal(10, HelperFuncs.smoothClose(9.995f, 10, 1, 0.01f));
		Assert.Equal(10, HelperFuncs.smoothClose(0, 10, 20, 0.01f));
		Assert.Equal(-10, HelperFuncs.smoothClose(0, -10, 20, 0.01f));
		Assert.Equal(0.5f, HelperFuncs.linearClose(0, 10, 5), 4);
		Assert.Equal(10, HelperFuncs.linearClose(9.9f, 10, 5));
		Assert.Equal(-10, HelperFuncs.linearClose(-9.9f, -10, 5));
		Assert.Equal(3, HelperFuncs.linearClose(3, 3, 5));
		Assert.Equal(new Vector3(1, 2, 3), HelperFuncs.smoothCloseVector3Out(new Vector3(1, 2, 3), new Vector3(10, 10, 10), Vector3.zero, 0.01f));
		Assert.Equal(new Vector3(0.1f, -0.2f, 0), HelperFuncs.linearCloseVector3Out(new Vector3(1, 2, 3), new Vector3(10, -10, 0), Vector3.zero));
	}
}
