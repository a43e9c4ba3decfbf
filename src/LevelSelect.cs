/*
 * Builds the static list of levels in Start, which is indexed by the static currentLevelNo. The
 * nine plain enemy kinds each give a wave of five of that enemy, built with the arguments 2 and
 * 20. The five bosses follow, one per wave, with 2 and 30, for 14 levels in all. The list is null
 * until Start runs.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelect : MonoBehaviour
{
	public static LevelSelect instance;

	public static int currentLevelNo;

	public static List<AtackWave> list;

	void Awake()
	{
		instance = this;
	}

	// One level per enemy, in the order AtackWaveDef.cs declares them
	void Start()
	{
		list = new List<AtackWave>();

		foreach(EnemyDefBase enemyDef in new EnemyDefBase[]{new EnemyDef1() , new EnemyDef2() , new EnemyDef3() , new EnemyDef4() , new EnemyDef5() , new EnemyDef4_2() , new EnemyDef5_2() , new EnemyDef4_3() , new EnemyDef5_3()})
		{
			list.Add(new AtackWave(2f , 20f).addEnemyDefs(enemyDef , 5));
		}

		foreach(EnemyDefBase enemyDef in new EnemyDefBase[]{new EnemyDefBossSimple() , new EnemyDefBossAdvanced() , new EnemyDefBossSimple_2() , new EnemyDefBossAdvanced_2() , new EnemyDefBossExpert()})
		{
			list.Add(new AtackWave(2f , 30f).addEnemyDefs(enemyDef , 1));
		}
	}
}
