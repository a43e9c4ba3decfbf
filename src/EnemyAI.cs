/*
 * Per-ship AI plus the enemy weapon types it fires. In the rotate state, update tries to claim a
 * free EnemyNode. In gotoNode it counts toward warTimerWait, then releases the node and returns to
 * rotate, meanwhile opening fire windows that call owner.fire. Each weapon keeps its own cooldown
 * and spawns at the gun bound by setGun.
 */
using UnityEngine;

public class EnemyAI{
	
	public float warTimerWait;
	public float rotateTimerWait;
	public float fireAtWillTimerWait;

	float		warTimer;
	float 		rotateTimer;
	float		fireAtWillTimer;
	float		dontFireAtWillTimerWait;

	public float aimSpeed;

	public EnemyShip 	owner;

	/// <summary>
	/// Each Vector2 is a min/max range sampled once per ship, so ships from the same preset differ.
	/// </summary>
	public EnemyAI (EnemyShip _owner , Vector2 _warTimerWait , Vector2 _rotateTimerWait , Vector2 _fireAtWillTimerWait , float _aimSpeed)
	{
		owner = _owner;

		warTimerWait = Random.Range(_warTimerWait.x , _warTimerWait.y);
		rotateTimerWait = Random.Range(_rotateTimerWait.x , _rotateTimerWait.y);

		// The fire range is split at zero. The negative part is how far the countdown may drop
		// (the pause), and the positive part is its reset value (the firing time). With (-2,2), a
		// ship might fire for 1.5 s and then hold for 0.8 s.
		dontFireAtWillTimerWait = Random.Range(_fireAtWillTimerWait.x , 0);
		fireAtWillTimerWait = Random.Range(0 , _fireAtWillTimerWait.y);

		aimSpeed = _aimSpeed;
	}

	public static EnemyAI simple(EnemyShip _owner)
	{
		return new EnemyAI(_owner , new Vector2(10,15) , new Vector2(5,20) , new Vector2(-2,2) , 5);
	}

	public static EnemyAI intermadiate(EnemyShip _owner)
	{
		return new EnemyAI(_owner , new Vector2(20,30) , new Vector2(5,10) , new Vector2(-2,2) , 10);
	}

	public static EnemyAI advanced(EnemyShip _owner)
	{
		return new EnemyAI(_owner , new Vector2(50,70) , new Vector2(5,10) , new Vector2(-1,2) , 20);
	}

	public static EnemyAI expert(EnemyShip _owner)
	{
		// The rotate range (5,5) is fixed at 5, and the fire range (0,1) gives a pause threshold
		// of 0, so the countdown resets as soon as it goes below zero.
		return new EnemyAI(_owner , new Vector2(100,150) , new Vector2(5,5) , new Vector2(0,1) , 30);
	}

	public void update()
	{
		if(owner.state == enemyStates.rotate)
		{
			EnemyNode _node = Enemies.instance.getFreeNode();

			if(_node != null)
			{
				_node.enemy = owner;
				owner.enemyNode = _node;

				rotateTimer = 0;

				owner.state = enemyStates.gotoNode;
			}
		}
		else if(owner.state == enemyStates.gotoNode)
		{
			if(warTimer > warTimerWait)
			{
				warTimer = 0;
				owner.enemyNode.enemy = null;
				owner.enemyNode = null;

				owner.state = enemyStates.rotate;
			}
			else
			{
				warTimer += Time.deltaTime;
			}

			// A new ship's countdown starts at 0, so its first burst comes after one pause.
			if(fireAtWillTimer < dontFireAtWillTimerWait)
			{
				fireAtWillTimer = fireAtWillTimerWait;
			}

			fireAtWillTimer -= Time.deltaTime;

			if(fireAtWillTimer > 0)
			{
				owner.fire();
			}
		}
	}
}

public class WeaponBase
{
	public WeaponBase()
	{

	}

	public virtual void setGun(GameObject _gun)
	{
		
	}

	public virtual void fire()
	{
		
	}
}

public class WeaponLazer:WeaponBase
{
	public float power;
	public float speed;
	public float fireRate;
	public float fireRateTimer;

	protected GameObject gun;

	public WeaponLazer(float _speed , float _power , float _fireRate)
	{
		speed = _speed;
		power = _power;
		fireRate = _fireRate;
	}

	public override void setGun(GameObject _gun)
	{
		gun = _gun;
	}

	public override void fire()
	{
		// The frame that fires adds no time, and the timer only advances while fire is called, so
		// fireRate 0.5 means roughly half a second of firing time per shot.
		if(fireRateTimer > fireRate)
		{
			GameObject newbullet = GameObject.Instantiate(AllPrefabs.enemyLazerBullet);

			Bullet bscript = newbullet.GetComponent<Bullet>();

			// isEnemy marks the shot so EnemyShip ignores it on contact.
			bscript.isEnemy = true;
			bscript.transform.position = gun.transform.position;
			bscript.transform.rotation = gun.transform.rotation;
			bscript.speed = speed;
			bscript.power = power;

			fireRateTimer = 0;
		}
		else
		{
			fireRateTimer += Time.deltaTime;
		}
	}
}

public class WeaponBeam:WeaponBase
{
	public float power;
	public float speed;
	public float fireRate;
	public float fireRateTimer;

	protected GameObject gun;

	public WeaponBeam(float _speed , float _power , float _fireRate)
	{
		speed = _speed;
		power = _power;
		fireRate = _fireRate;
	}

	public override void setGun(GameObject _gun)
	{
		gun = _gun;
	}

	public override void fire()
	{
		if(fireRateTimer > fireRate)
		{
			GameObject newbullet = GameObject.Instantiate(AllPrefabs.enemyBeamer);

			Beamer bscript = newbullet.GetComponent<Beamer>();

			// The beam copies this transform every frame and destroys itself once the gun is gone.
			bscript.gunTransform = gun.transform;
			bscript.speed = speed;
			bscript.power = power;

			fireRateTimer = 0;
		}
		else
		{
			fireRateTimer += Time.deltaTime;
		}
	}
}

public class WeaponBeamGreen:WeaponBase
{
	public float power;
	public float speed;
	public float fireRate;
	public float fireRateTimer;

	protected GameObject gun;

	public WeaponBeamGreen(float _speed , float _power , float _fireRate)
	{
		speed = _speed;
		power = _power;
		fireRate = _fireRate;
	}

	public override void setGun(GameObject _gun)
	{
		gun = _gun;
	}

	public override void fire()
	{
		if(fireRateTimer > fireRate)
		{
			GameObject newbullet = GameObject.Instantiate(AllPrefabs.enemyBeamerGreen);

			Beamer bscript = newbullet.GetComponent<Beamer>();

			bscript.gunTransform = gun.transform;
			bscript.speed = speed;
			bscript.power = power;

			fireRateTimer = 0;
		}
		else
		{
			fireRateTimer += Time.deltaTime;
		}
	}
}
