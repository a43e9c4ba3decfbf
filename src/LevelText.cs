using UnityEngine;

public class LevelText : MonoBehaviour
{
	public bool started;

	public GameObject title;
	public float showTime = 3f;

	float showTimer;

	// Shows the level's title, then starts the level by itself
	void Update()
	{
		if(!started)
		{
			showTimer += Time.deltaTime;
			if(showTimer > showTime)
			{
				showTimer = 0;
				started = true;
			}
		}

		title.SetActive(!started);
	}
}
