using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The rules and branches the jobs rest on.
public class RuleTests
{
	[Fact]
	public void AWaveReleasesEveryTwoSecondsAndEndsWhenAllAreDeadOrTwentySecondsAfterTheLast()
	{
		Play.load();
		Play.seconds(1.9f);
		Assert.Empty(Play.enemies);
		Play.seconds(0.2f);
		EnemyShip first = Assert.Single(Play.enemies);
		Assert.True(Vector3.Distance(first.transform.position, StarGate.instance.stargateFarMesh.transform.position) < 5);
		Play.seconds(2);
		Assert.Equal(2, Play.enemies.Length);
		int frames = 0;
		while (LevelSelect.currentLevelNo == 0 && frames++ < 600)
		{
			foreach (EnemyShip e in Play.enemies)
				Play.shoot(Ship.instance.bulletPrefab, e.transform.position, 100);
			Host.Frame(1 / 60f);
		}
		Assert.InRange(frames, 350, 370);

		while (Play.enemies.Length < 5)
			Host.Frame(1 / 60f);
		foreach (EnemyShip e in Play.enemies)
			Object.Destroy(e.gameObject);
		Play.seconds(19.9f);
		Assert.Equal(1, LevelSelect.currentLevelNo);
		Play.seconds(0.2f);
		Assert.Equal(2, LevelSelect.currentLevelNo);
	}

	[Fact]
	public void NoNodeIsFreeWhileEachHoldsAnEnemyUntilOneIsDestroyed()
	{
		Play.load();
		Play.seconds(10.1f);
		EnemyShip[] enemies = Play.enemies;
		EnemyNode[] nodes = Enemies.instance.nodes;
		for (int i = 0; i < nodes.Length; i++)
			nodes[i].enemy = enemies[i];
		Assert.Null(Enemies.instance.getFreeNode());
		Object.Destroy(enemies[2].gameObject);
		Play.seconds(1 / 60f);
		Assert.Same(nodes[2], Enemies.instance.getFreeNode());
	}

	[Fact]
	public void AnEnemyAtItsNodeHoldsFireThenFiresInTurnsAsItsAITimesIt()
	{
		Play.load();
		Play.seconds(2.05f);
		EnemyShip enemy = Play.enemies[0];
		WeaponLazer gun = new WeaponLazer(50, 1, 1000);
		enemy.weapons.Clear();
		enemy.setWeapon(0, gun);
		EnemyAI ai = new EnemyAI(enemy, new Vector2(100, 100), new Vector2(5, 5), new Vector2(-1, 1), 5);
		float holdFire = -(float)typeof(EnemyAI).GetField("dontFireAtWillTimerWait", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ai);
		enemy.state = enemyStates.gotoNode;
		enemy.enemyNode = Enemies.instance.nodes[0];
		Time.deltaTime = 0.01f;
		string pattern = "";
		for (int i = 0; i < 400; i++)
		{
			float before = gun.fireRateTimer;
			ai.update();
			pattern += gun.fireRateTimer > before ? "F" : ".";
		}
		string[] bursts = pattern.Split('.', System.StringSplitOptions.RemoveEmptyEntries);
		Assert.InRange(pattern.IndexOf('F'), holdFire * 100 - 1, holdFire * 100 + 2);
		Assert.True(bursts.Length >= 2);
		Assert.All(bursts.SkipLast(1), b => Assert.InRange(b.Length, ai.fireAtWillTimerWait * 100 - 1, ai.fireAtWillTimerWait * 100 + 1));
	}

	[Fact]
	public void TheHiScoreIsKeptOnlyWhenBeaten()
	{
		PlayerPrefs.SetInt("hiScore", 50);
		foreach (int score in new[] { 40, 60 })
		{
			Play.load(false);
			Play.seconds(0.1f);
			GameMenu.instance.addScore(score);
			Play.shoot(AllPrefabs.enemyLazerBullet, Ship.instance.transform.position, 1000);
			Play.seconds(1 / 60f);
			Assert.Equal(System.Math.Max(score, 50), PlayerPrefs.GetInt("hiScore"));
			Assert.Equal("" + System.Math.Max(score, 50), GameMenu.instance.hiScoreText.text);
		}
	}

	[Fact]
	public void TheLastLevelEndsInCongratulations()
	{
		Play.load();
		LevelSelect.currentLevelNo = 13;
		Play.seconds(2.1f);
		EnemyShip boss = Assert.Single(Play.enemies);
		Assert.Equal(150, boss.energy);
		Play.shoot(Ship.instance.bulletPrefab, boss.transform.position, 1000);
		Play.seconds(2 / 60f);
		Assert.Equal(14, LevelSelect.currentLevelNo);
		Assert.True(GameMenu.instance.congratsMenu.activeSelf);
		Assert.Equal(1, Play.count("MenuSound"));
		Play.seconds(1);
		Assert.Equal(14, LevelSelect.currentLevelNo);
	}
}
