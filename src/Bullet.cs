using UnityEngine;

public class Bullet : MonoBehaviour {

	public bool isEnemy;

	public float speed = 150;
	public float power = 1;

	// Use this for initialization
	void Start () {
		// A bullet that hits nothing removes itself after 2 seconds.
		Destroy(gameObject , 2);
		Sounds.instance.lazerPlay(0.3f);
	}
	
	// Update is called once per frame
	void Update () {
		// Moves along its own forward axis, so the spawn rotation sets the direction.
		transform.Translate(new Vector3(0f,0f,speed * Time.deltaTime));
	}

	public void explode()
	{
		Explosions.instance.explodeMedium(transform.position);

		Destroy(gameObject);
	}
}
