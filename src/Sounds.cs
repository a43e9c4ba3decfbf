/*
 * Plays one-shot sound effects: each call spawns an audio prefab, starts its AudioSource and
 * destroys the object after one second. The static active flag silences every call at once.
 */
using UnityEngine;

public class Sounds : MonoBehaviour
{

    public static Sounds instance;

    public GameObject buttonSoundPrefab;
    public GameObject menuSoundPrefab;
    public GameObject lazerSoundPrefab;
    public GameObject explosionSoundPrefab;
    public GameObject hitSoundPrefab;

    /// <summary>
    /// Because it is static, the mute state is shared by all instances.
    /// </summary>
    public static bool active = true;

    void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void buttonPlay()
    {
        if (!active)
            return;
        GameObject go = Instantiate(buttonSoundPrefab);
        go.GetComponent<AudioSource>().Play();
        // A clip longer than one second is cut off when the object is destroyed.
        Destroy(go, 1f);
    }
    public void menuPlay()
    {
        if (!active)
            return;
        GameObject go = Instantiate(menuSoundPrefab);
        go.GetComponent<AudioSource>().Play();
        Destroy(go, 1f);
    }

    public void lazerPlay(float _volume)
    {
        if (!active)
            return;
        GameObject go = Instantiate(lazerSoundPrefab);
        // Volume is set on the spawned copy, so the prefab's own volume is left unchanged.
        go.GetComponent<AudioSource>().volume = _volume;
        go.GetComponent<AudioSource>().Play();
        Destroy(go, 1f);
    }

    public void explosionPlay(float _volume)
    {
        if (!active)
            return;
        GameObject go = Instantiate(explosionSoundPrefab);
        go.GetComponent<AudioSource>().volume = _volume;
        go.GetComponent<AudioSource>().Play();
        Destroy(go, 1f);
    }

    public void hitPlay(float _volume)
    {
        if (!active)
            return;
        GameObject go = Instantiate(hitSoundPrefab);
        go.GetComponent<AudioSource>().volume = _volume;
        go.GetComponent<AudioSource>().Play();
        Destroy(go, 1f);
    }
}
