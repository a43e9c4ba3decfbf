/*
 * Plays one-off visual effects at a world position through the static instance, which is set in
 * Awake and so needs that Awake to have run first. Each effect instantiates a copy of its prefab,
 * moves it to the position and schedules its destruction after 2 seconds. The three explosions
 * also play a sound through Sounds.instance, passing 0.5 or 1.
 */
using UnityEngine;

public class Explosions : MonoBehaviour
{
	public static Explosions instance;

	public GameObject explosionSmallPrefab;
	public GameObject explosionMediumPrefab;
	public GameObject explosionEnemySmallPrefab;
	public GameObject teleporterPrefab;

	void Awake()
	{
		instance = this;
	}

	public void explodeSmall(Vector3 _pos)
	{
		show(explosionSmallPrefab , _pos);
		Sounds.instance.explosionPlay(0.5f);
	}

	public void explodeMedium(Vector3 _pos)
	{
		show(explosionMediumPrefab , _pos);
		Sounds.instance.explosionPlay(1f);
	}

	public void explodeEnemySmall(Vector3 _pos)
	{
		show(explosionEnemySmallPrefab , _pos);
		Sounds.instance.hitPlay(0.5f);
	}

	public void teleporter(Vector3 _pos)
	{
		show(teleporterPrefab , _pos);
	}

	void show(GameObject _prefab , Vector3 _pos)
	{
		GameObject go = Instantiate(_prefab);
		go.transform.position = _pos;
		Destroy(go , 2f);
	}
}
