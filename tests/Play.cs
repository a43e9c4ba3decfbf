using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads the game scene from example/ and runs it frame by frame, 60 frames a game second.
static class Play
{
	// Without waves, LevelSelect is gone and no enemy comes.
	public static void load(bool waves = true)
	{
		Random.InitState(1);
		GameMenu.holovitMode = false;
		Sounds.active = true;
		Scene.load();
		if (!waves)
			Object.Destroy(LevelSelect.instance);
	}

	public static void seconds(float s)
	{
		for (int i = 0; i < Mathf.RoundToInt(s * 60); i++)
			Host.Frame(1 / 60f);
	}

	public static EnemyShip[] enemies => Object.FindObjectsOfType<EnemyShip>();

	public static int count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);

	// A still bullet of the game's own prefab, put where it hits.
	public static Bullet shoot(GameObject prefab, Vector3 at, float power)
	{
		Bullet b = Object.Instantiate(prefab).GetComponent<Bullet>();
		b.transform.position = at;
		b.speed = 0;
		b.power = power;
		return b;
	}
}
