using UnityEngine;
using Xunit;

public class LevelTests
{
	[Fact]
	public void AWaveReleasesItsEnemiesOneByOneFromTheFarGate()
	{
		Play.load();
		Play.seconds(1.9f);
		Assert.Empty(Play.enemies);
		Play.seconds(0.2f);
		EnemyShip first = Assert.Single(Play.enemies);
		Assert.True(Vector3.Distance(first.transform.position, StarGate.instance.stargateFarMesh.transform.position) < 5);
		Play.seconds(2);
		Assert.Equal(2, Play.enemies.Length);
	}
}
