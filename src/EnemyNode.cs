/*
 * Parking anchor for one enemy. The active point in nodeEx drifts back and forth toward a random
 * offset, and every 3 to 8 s the next point becomes active.
 */
using UnityEngine;

public class EnemyNode : MonoBehaviour {
	
	public ShipBase enemy;
	public GameObject[] nodeEx;

	Vector3 [] startPos;
	Vector3 [] endPos;

	int currentNodeId;
	float nodeTimer;
	float nodeTimerChangeTime = 2;

	float lerpTimer;
	float lerpTimerDir = 1;

	void Start()
	{
		startPos = new Vector3[nodeEx.Length];
		endPos = new Vector3[nodeEx.Length];

		for(int i = 0;i < nodeEx.Length;i ++)
		{
			startPos[i] = nodeEx[i].transform.position;
			// Integer Random.Range excludes the max, so each offset axis is -3 to 2.
			endPos[i] = startPos[i] + new Vector3(Random.Range(-3,3) , Random.Range(-3,3) , Random.Range(-3,3));
		}

		nodeTimerChangeTime = Random.Range(3f,8f);
	}

	void Update()
	{
		if(nodeTimer > nodeTimerChangeTime)
		{
			nodeTimer = 0;

			currentNodeId = (currentNodeId + 1) % nodeEx.Length;

			nodeTimerChangeTime = Random.Range(3f,8f);
		}
		else
		{
			nodeTimer += Time.deltaTime;
		}

		if(lerpTimer > 1f)
		{
			lerpTimer = 1f;
			lerpTimerDir = -1f;
		}
		else if(lerpTimer < 0f)
		{
			lerpTimer = 0f;
			lerpTimerDir = 1f;
		}
		else
		{
			// At 0.3 per second a full sweep takes about 3.3 s; only the active point moves.
			lerpTimer += lerpTimerDir * Time.deltaTime * 0.3f;
		}

		nodeEx[currentNodeId].transform.position = Vector3.Lerp(startPos[currentNodeId] , endPos[currentNodeId] , lerpTimer);
	}

	public Vector3 getNodePos()
	{
		return nodeEx[currentNodeId].transform.position;
	}
}
