using UnityEngine;

public class Waypoints : MonoBehaviour {

	public static Waypoints instance;

	/// <summary>
	/// Filled from the inspector; the last object to wake sets instance.
	/// </summary>
	public GameObject[] nodes = null;

	void Awake ()
	{
		instance = this;
	}

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
