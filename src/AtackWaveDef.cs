/*
 * Enemy definitions that an AtackWave holds and calls in order. Each subclass sets energy and
 * speed in its constructor. Its sendEnemy instantiates a prefab at stargate transform 1, takes the
 * EnemyShip component and gives it an AI preset, the owning wave, those stats and its weapons. The
 * ship reads energy in its own Start, which runs after these assignments, to set its kill score,
 * so energy here is both hit points and points awarded. Weapons are bound by slot index into the
 * prefab's guns array, so each slot used must exist on that prefab.
 */
using UnityEngine;

/// <summary>
/// Base definition whose sendEnemy spawns nothing. A wave holding a bare instance counts it as
/// released but never gets its death, so that wave can end only through the nextAtackWaveTime
/// timer.
/// </summary>
public class EnemyDefBase
{
	[System.NonSerialized]
	public AtackWave ownerAtackWave;

	public virtual void sendEnemy(AtackWave _ownerAtackWave)
	{
		
	}
}

/// <summary>
/// Weakest preset: 3 energy (so 3 score), speed 10, simple AI and one laser on slot 0.
/// </summary>
public class EnemyDef1:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef1():base()
	{
		energy = 3;
		speed = 10;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy1);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.simple(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		// Arguments are bullet speed, power, then the seconds of firing time that must pass
		// between shots. Here that is 50 units per second, 1 damage, and one shot each time the
		// timer exceeds 0.5 s.
		enemys.setWeapon(0, new WeaponLazer(50 , 1f , 0.5f));
	}
}

/// <summary>
/// 10 energy, speed 15, intermediate AI and two lasers on slots 0 and 1, each with its own cooldown
/// timer.
/// </summary>
public class EnemyDef2:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef2():base()
	{
		energy = 10;
		speed = 15;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy10);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.intermadiate(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(50 , 1f , 0.4f));
		enemys.setWeapon(1, new WeaponLazer(50 , 1f , 0.4f));
	}
}

public class EnemyDef3:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef3():base()
	{
		energy = 15;
		speed = 20;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy30);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.simple(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		// For beams the first argument becomes Beamer.speed, the hold time of the beam tween. With
		// 1 the beam lives 1 + 1 = 2 s before its timed Destroy, and a new one may start after 2 s
		// of firing time.
		enemys.setWeapon(0, new WeaponBeam(1 , 1f , 2f));
	}
}

/// <summary>
/// Uses the enemy50 prefab with four lasers, so that prefab needs guns entries 0 to 3; EnemyDef4_2
/// and EnemyDef4_3 reuse it with stronger stats.
/// </summary>
public class EnemyDef4:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef4():base()
	{
		energy = 20;
		speed = 15;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy50);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.intermadiate(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(100 , 1f , 0.3f));
		enemys.setWeapon(1, new WeaponLazer(100 , 1f , 0.3f));
		enemys.setWeapon(2, new WeaponLazer(100 , 1f , 0.3f));
		enemys.setWeapon(3, new WeaponLazer(100 , 1f , 0.3f));
	}
}

/// <summary>
/// Fast, fragile ship with advanced AI and a green beam; the _2 and _3 variants share prefab
/// enemy70 and raise energy, speed and beam values.
/// </summary>
public class EnemyDef5:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef5():base()
	{
		energy = 5;
		speed = 20;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy70);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.advanced(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponBeamGreen(1 , 2f , 2f));
	}
}

/// <summary>
/// Same layout as EnemyDef4 with 30 energy and lasers at speed 150, 1.5 times EnemyDef4's 100,
/// firing after 0.2 s instead of 0.3 s.
/// </summary>
public class EnemyDef4_2:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef4_2():base()
	{
		energy = 30;
		speed = 20;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy50);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.intermadiate(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(150 , 1f , 0.2f));
		enemys.setWeapon(1, new WeaponLazer(150 , 1f , 0.2f));
		enemys.setWeapon(2, new WeaponLazer(150 , 1f , 0.2f));
		enemys.setWeapon(3, new WeaponLazer(150 , 1f , 0.2f));
	}
}

/// <summary>
/// A green beam with speed 2 holds for 2 s, lives 3 s (speed + 1) and can restart after 3 s of
/// firing time.
/// </summary>
public class EnemyDef5_2:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef5_2():base()
	{
		energy = 10;
		speed = 25;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy70);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.advanced(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponBeamGreen(2 , 3f , 3f));
	}
}

/// <summary>
/// Strongest enemy50 variant: advanced AI, 40 energy, and lasers with power 2 and a 0.1 s cooldown.
/// </summary>
public class EnemyDef4_3:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef4_3():base()
	{
		energy = 40;
		speed = 22;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy50);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.advanced(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(1, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(2, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(3, new WeaponLazer(150 , 2f , 0.1f));
	}
}

/// <summary>
/// Only regular enemy with the expert AI. Its fire range starts at 0, so its pause between bursts
/// is near zero.
/// </summary>
public class EnemyDef5_3:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDef5_3():base()
	{
		energy = 15;
		speed = 28;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemy70);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.expert(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponBeamGreen(2 , 5f , 3f));
	}
}

/// <summary>
/// Boss on prefab enemyBoss mixing two lasers on slots 0 and 1 with a beam on slot 2;
/// EnemyDefBossSimple_2 reuses the prefab and layout with higher values.
/// </summary>
public class EnemyDefBossSimple:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDefBossSimple():base()
	{
		energy = 40;
		speed = 10;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemyBoss);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.intermadiate(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(50 , 1f , 0.3f));
		enemys.setWeapon(1, new WeaponLazer(50 , 1f , 0.3f));
		enemys.setWeapon(2, new WeaponBeam(1 , 2f , 2f));
	}
}

/// <summary>
/// Boss on prefab enemyBoss2 with two lasers and a green beam on slot 2; 70 energy, so a kill adds
/// 70 to the score.
/// </summary>
public class EnemyDefBossAdvanced:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDefBossAdvanced():base()
	{
		energy = 70;
		speed = 15;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemyBoss2);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.advanced(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(150 , 1f , 0.2f));
		enemys.setWeapon(1, new WeaponLazer(150 , 1f , 0.2f));
		// A float speed of 1.5 gives the beam a 1.5 s hold and a 2.5 s timed lifetime, matching
		// its 2.5 s cooldown.
		enemys.setWeapon(2, new WeaponBeamGreen(1.5f , 2f , 2.5f));
	}
}



/// <summary>
/// 50 energy and intermediate AI; the slot 2 beam holds 2 s and lives 3 s.
/// </summary>
public class EnemyDefBossSimple_2:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDefBossSimple_2():base()
	{
		energy = 50;
		speed = 15;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemyBoss);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.intermadiate(enemys);
		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(150 , 1f , 0.2f));
		enemys.setWeapon(1, new WeaponLazer(150 , 1f , 0.2f));
		enemys.setWeapon(2, new WeaponBeam(2 , 3f , 3f));
	}
}

/// <summary>
/// Tougher enemyBoss2 boss: 90 energy and the same green beam values as EnemyDef5_3.
/// </summary>
public class EnemyDefBossAdvanced_2:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDefBossAdvanced_2():base()
	{
		energy = 90;
		speed = 20;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemyBoss2);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.advanced(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		enemys.setWeapon(0, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(1, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(2, new WeaponBeamGreen(2 , 5f , 3f));
	}
}



/// <summary>
/// Strongest definition: prefab enemyBoss3, expert AI, 150 energy and five weapons on slots 0 to 4,
/// so that prefab needs at least five guns entries.
/// </summary>
public class EnemyDefBossExpert:EnemyDefBase
{
	public float energy;
	public float speed;

	public EnemyDefBossExpert():base()
	{
		energy = 150;
		speed = 25;
	}

	public override void sendEnemy (AtackWave _ownerAtackWave)
	{
		GameObject tmpgo = GameObject.Instantiate(AllPrefabs.enemyBoss3);

		tmpgo.transform.position = StarGate.instance.getStargateTransform(1).position;
		tmpgo.transform.rotation = StarGate.instance.getStargateTransform(1).rotation;

		EnemyShip enemys = tmpgo.GetComponent<EnemyShip>();

		enemys.ai = EnemyAI.expert(enemys);

		enemys.ownerAtackWave = _ownerAtackWave;
		enemys.speed = speed;
		enemys.energy = energy;

		// All five weapons keep separate cooldowns that advance only when EnemyShip.fire calls
		// them in list order.
		enemys.setWeapon(0, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(1, new WeaponLazer(150 , 2f , 0.1f));
		enemys.setWeapon(2, new WeaponBeam(1.5f , 3f , 2.5f));
		enemys.setWeapon(3, new WeaponBeamGreen(3f , 5f , 4f));
		enemys.setWeapon(4, new WeaponBeam(1.5f , 3f , 2.5f));
	}
}
