/*
 * Singleton pool of EnemyNode slots. getFreeNode shuffles node indices by drawing each from a
 * shrinking list, then returns the first unoccupied node in that order, or null when every node is
 * taken or the array is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class Enemies : MonoBehaviour {

	public static Enemies instance;

	public EnemyNode[] nodes;

	// Use this for initialization
	void Awake () {
		instance = this;
	}

	void Start () {
		getFreeNode();
	}
	
	// Update is called once per frame
	void Update () {

	}

	public EnemyNode getFreeNode()
	{
		List<int> unordered = new List<int>();
		List<int> ordered = new List<int>();

		for(int i = 0;i < nodes.Length;i++)
		{
			unordered.Add(i);
		}

		for(int i = 0;i < nodes.Length;i++)
		{
			int ran = Random.Range(0 , unordered.Count);

			ordered.Add(unordered[ran]);
			unordered.RemoveAt(ran);
		}
			
		for(int i = 0;i < ordered.Count;i ++)
		{
			if(nodes[ordered[i]].enemy == null)
			{
				return nodes[ordered[i]];
			}
		}

		return null;
	}
}
