/*
 * Beam effect locked to its gun's pose. iTween oncomplete callbacks chain a 0.25 s grow, a
 * speed-second swell to 1.1 scale and a 0.25 s shrink; losing the gun destroys it.
 */
using UnityEngine;

public class Beamer : MonoBehaviour {
	
	public Transform gunTransform;

	public float speed = 0.5f;
	public float power = 1;

	// Use this for initialization
	void Start () {
		// Timed backstop: with speed 2 the beam is destroyed after 3 s, 0.5 s past the 2.5 s tween
		// chain.
		Destroy(gameObject , speed + 1);
		iTween.ScaleTo(gameObject , iTween.Hash("x" , 1f , "y" , 1f , "z" , 1f , "easeType" , "linear" , "time" , 0.25f , "oncomplete" , "onBeamStart"));
	}
	
	// Update is called once per frame
	void Update () {
		if(gunTransform != null)
		{
			transform.position = gunTransform.position;
			transform.rotation = gunTransform.rotation;
		}
		else if(gameObject != null)
		{
			Destroy(gameObject);
		}
	}

	public void onBeamStart()
	{
		iTween.ScaleTo(gameObject , iTween.Hash("x" , 1.1f , "y" , 1.1f , "z" , 1.1f , "easeType" , "linear" , "time" , speed , "oncomplete" , "onBeamEnd"));
	}

	public void onBeamEnd()
	{
		iTween.ScaleTo(gameObject , iTween.Hash("x" , 0f , "y" , 0f , "z" , 0f , "easeType" , "linear" , "time" , 0.25f));
	}
}
