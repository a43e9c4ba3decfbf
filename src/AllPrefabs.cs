/*
 * Copies each prefab reference set on the component into a static field of the same role when
 * Awake runs, so any script can reach the enemy, bullet and beam templates without finding this
 * component. The statics stay null until that Awake, and each new scene's component overwrites
 * them.
 */
using UnityEngine;

public class AllPrefabs : MonoBehaviour
{
	public static GameObject enemy1, enemy10, enemy30, enemy50, enemy70, enemyBoss, enemyBoss2, enemyBoss3;
	public static GameObject enemyLazerBullet, enemyBeamer, enemyBeamerGreen;

	public GameObject enemy1Prefab, enemy10Prefab, enemy30Prefab, enemy50Prefab, enemy70Prefab, enemyBossPrefab, enemyBoss2Prefab, enemyBoss3Prefab;
	public GameObject enemyLazerBulletPrefab, enemyBeamerPrefab, enemyBeamerGreenPrefab;

	void Awake()
	{
		enemy1 = enemy1Prefab;
		enemy10 = enemy10Prefab;
		enemy30 = enemy30Prefab;
		enemy50 = enemy50Prefab;
		enemy70 = enemy70Prefab;
		enemyBoss = enemyBossPrefab;
		enemyBoss2 = enemyBoss2Prefab;
		enemyBoss3 = enemyBoss3Prefab;
		enemyLazerBullet = enemyLazerBulletPrefab;
		enemyBeamer = enemyBeamerPrefab;
		enemyBeamerGreen = enemyBeamerGreenPrefab;
	}
}
