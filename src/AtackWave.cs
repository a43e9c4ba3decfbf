/*
 * Drives one wave: update() adds frame time and, each time the total passes waitForNextRelease,
 * sends the next definition in list order. Once all are sent, it waits nextAtackWaveTime more and
 * then clears isRunning. Ships report deaths through checkAllEnemyDead, which also clears
 * isRunning once deaths reach the list count.
 */
using UnityEngine;
using System.Collections.Generic;

public class AtackWave
{
	public List<EnemyDefBase> enemyDefs;

	[System.NonSerialized]
	public float waitForNextRelease = 1.0f;
	[System.NonSerialized]
	public float nextAtackWaveTime = 3.0f;
	[System.NonSerialized]
	public bool isRunning = true; 

	int releasedEnemyCount;
	float releaseTimer;

	protected StarGate owner;

	int deadEnemies;

	public AtackWave(float _waitForNextRelease , float _nextAtackWaveTime)
	{
		owner = StarGate.instance;

		enemyDefs = new List<EnemyDefBase>();

		waitForNextRelease = _waitForNextRelease;
		nextAtackWaveTime = _nextAtackWaveTime;
	}

	/// <summary>
	/// Adds one shared instance _count times, so every copy reads the same energy and speed;
	/// returns this so calls can be chained.
	/// </summary>
	public AtackWave addEnemyDefs(EnemyDefBase _enemyDef , int _count)
	{
		for(int i = 0;i < _count;i ++)
		{
			enemyDefs.Add(_enemyDef);
		}

		return this;
	}

	public void update()
	{
		if(isRunning)
		{
			if(releasedEnemyCount < enemyDefs.Count)
			{
				releaseTimer += Time.deltaTime;
				if(releaseTimer > waitForNextRelease)
				{
					releaseEnemy();
					releaseTimer = 0;
				}
			}
			else
			{
				releaseTimer += Time.deltaTime;
				if(releaseTimer > nextAtackWaveTime)
				{
					isRunning = false;
				}
			}
		}
	}

	public void releaseEnemy()
	{
		enemyDefs[releasedEnemyCount].sendEnemy(this);

		releasedEnemyCount ++;
	}

	public bool onlyCheckAllEnemyDead()
	{
		if(deadEnemies >= enemyDefs.Count)
		{
			return true;
		}

		return false;
	}

	public void checkAllEnemyDead()
	{
		deadEnemies ++;

		if(deadEnemies >= enemyDefs.Count)
		{
			isRunning = false;
		}
	}
}
