using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Loads the game scene from example/ and runs it frame by frame, 60 frames a game second.
static class Play
{
	public static void load(int seed = 1)
	{
		Random.InitState(seed);
		Scene.load();
	}

	public static void seconds(float s)
	{
		for (int i = 0; i < Mathf.RoundToInt(s * 60); i++)
			Host.Frame(1 / 60f);
	}

	public static EnemyShip[] enemies => Object.FindObjectsOfType<EnemyShip>();
}
