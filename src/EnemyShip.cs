/*
 * Enemy ship run by a state field. In rotate it chases a detached enemyFollow marker around the
 * Waypoints loop. In gotoNode it eases to its claimed EnemyNode while the marker eases toward the
 * player, so its facing lags its aim. Player bullets drain energy; at zero it pays score, notifies
 * its wave and destroys itself and the marker.
 */
using UnityEngine;
using System.Collections.Generic;

public enum enemyStates{rotate , gotoNode , wait}

public class EnemyShip : ShipBase
{
	public enemyStates state = enemyStates.rotate;

	public GameObject[] guns;

	public GameObject enemyMesh;
	public GameObject enemyFollow;

	public int score;

	public EnemyNode enemyNode;

	int currentWp;

	public EnemyAI ai;

	public AtackWave ownerAtackWave;

	public List<WeaponBase> weapons = new List<WeaponBase>();

	public float speed = 20f;
	public float startSpeed = 20f;
	public float energy = 5;

	// Use this for initialization

	void Start () {
		startSpeed = speed;

		// Detached so the marker moves in world space instead of with the ship it steers.
		enemyFollow.transform.SetParent(null);
		enemyMesh.transform.localScale = Vector3.zero;
		enemyFollow.transform.LookAt(Waypoints.instance.nodes[currentWp].transform);
		enemyFollow.transform.Translate(Vector3.forward * 5);

		score = Mathf.RoundToInt(energy);
	}
	
	// Update is called once per frame
	void Update () {

		//Expand to full size
		enemyMesh.transform.localScale = HelperFuncs.smoothCloseVector3Out(new Vector3(10,10,10) , new Vector3(1,1,1) , enemyMesh.transform.localScale , 0.01f);

		if(state == enemyStates.wait)
		{
			transform.Translate(Vector3.forward * Time.deltaTime * speed);

			enemyFollow.transform.Translate(Vector3.forward * Time.deltaTime * speed);
			transform.LookAt(enemyFollow.transform.position);
		}
		else if(state == enemyStates.rotate)
		{
			if(Vector3.Distance(enemyFollow.transform.position , Waypoints.instance.nodes[currentWp].transform.position) < 4)
			{
				currentWp = (currentWp + 1) % Waypoints.instance.nodes.Length;
			}

			enemyFollow.transform.LookAt(Waypoints.instance.nodes[currentWp].transform);
			enemyFollow.transform.Translate(Vector3.forward * Time.deltaTime * speed * 2);

			transform.LookAt(enemyFollow.transform.position);
			transform.Translate(Vector3.forward * Time.deltaTime * speed * 2);

			// Reaching waypoint 4 lets the AI try to claim a node. currentWp jumps to 7 either
			// way, so a ship that finds no free node carries on from waypoint 7.
			if(currentWp == 4)
			{
				ai.update();
				currentWp = 7;
			}
		}
		else if(state == enemyStates.gotoNode)
		{
			transform.position = HelperFuncs.smoothCloseVector3Out(new Vector3(2,2,2) , enemyNode.getNodePos() , transform.position , 0.01f);
			// Rates scale with aimSpeed: expert's 30 gives about 4.3, 4.3 and 15 per axis.
			enemyFollow.transform.position = HelperFuncs.smoothCloseVector3Out(new Vector3(ai.aimSpeed/7,ai.aimSpeed/7,ai.aimSpeed/2) , Ship.instance.transform.position , enemyFollow.transform.position , 0.01f);

			transform.LookAt(enemyFollow.transform.position);

			ai.update();
		}
	}

	public void setWeapon(int _gunId , WeaponBase _weapon)
	{
		// _gunId must index an entry of guns on this prefab.
		_weapon.setGun(guns[_gunId]);
		weapons.Add(_weapon);
	}

	public void fire()
	{
		for(int i = 0;i < weapons.Count;i ++)
		{
			weapons[i].fire();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.GetComponent<Ship>())
		{
		}
		else if(other.gameObject.GetComponent<Bullet>())
		{
			if(!other.gameObject.GetComponent<Bullet>().isEnemy)
			{
				Destroy(other.gameObject);
				// Destroy takes effect at the end of the frame, so the bullet's power is still
				// readable here.
				explode(other.gameObject.GetComponent<Bullet>().power);
			}
		}
	}

	void explode(float _damage = 1)
	{
		energy -= _damage;

		if(energy <= 0)
		{
			// Raising energy stops further hits this frame from paying score or reporting the
			// death again before Destroy takes effect.
			energy = 1000;

			GameMenu.instance.addScore(score);
			ownerAtackWave.checkAllEnemyDead();

			Explosions.instance.explodeSmall(transform.position);

			Destroy(enemyFollow);
			Destroy(gameObject);
		}
		else
		{
			Explosions.instance.explodeEnemySmall(transform.position);
		}
	}
}
