/*
 * Reads keyboard or touch input each frame and eases a lateral speed that both moves and banks the
 * ship within horizontal bounds, and handles the pause, shield and fire buttons. Once the level
 * text reports started, it also drains and recharges the shield, regenerates energy and pushes
 * both to the GameMenu bars. Damage arrives through explode from enemy bullet triggers and Beamer
 * contact, and energy at or below zero ends the game.
 */
using UnityEngine;

public class Ship : MonoBehaviour
{
    public static Ship instance;

    public GameObject shipMesh;
    public GameObject leftGun, rightGun;
    public GameObject shieldObject;
    public GameObject bulletPrefab;

    public float shield;
    public GameObject shipFollow;
    public bool shieldRunning;

    float speedToGo, speedToGoH;
    float fireRateTimer;
    float continousWepaonTimer;
    public float touchControllerH, touchControllerV;

    public float maxCorner;
    float maxSpeed = 1.0f;
    public float energy = 100;
    float fireRate = 0.15f;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // World x of the viewport's left edge at depth -12.8, shifted by 0.7; Update clamps the
        // ship's x between -maxCorner and maxCorner.
        this.maxCorner = Camera.main.ViewportToWorldPoint(new Vector3(0.0f, 0.0f, -12.8f)).x-0.7f;
    }
	
	// Update is called once per frame
	void Update ()
	{
        float horizontal = Input.GetAxis("Horizontal");
        // Touch values are used only when the keyboard axis is exactly zero, so keyboard input
        // takes priority.
        if (horizontal == 0)
        {
            if (touchControllerH != 0)
            {
                horizontal = touchControllerH;
            }
        }

        if (GameMenu.holovitMode)
        {
            horizontal = -horizontal;
        }

        float vertical = Input.GetAxis("Vertical");
        if (vertical == 0)
        {
            if (touchControllerV != 0)
            {
                vertical = touchControllerV;
            }
        }



        // At rate 10, going from rest to full speed 1 takes 0.1 seconds.
        speedToGo = HelperFuncs.linearClose(speedToGo, horizontal * maxSpeed, 10f);

        transform.localEulerAngles = new Vector3(0, speedToGo * 25, -speedToGo * 30);

        // The new x comes from the mesh position plus a speed-scaled step, while y and z are
        // pinned to 0 and -50.
        transform.position = new Vector3(shipMesh.transform.position.x + speedToGo * Time.deltaTime * 20f, 0, -50);
        if (transform.position.x < -this.maxCorner)
        {
            transform.position = new Vector3(-this.maxCorner, transform.position.y, transform.position.z);
        }
        else if (transform.position.x > this.maxCorner)
        {
            transform.position = new Vector3(this.maxCorner, transform.position.y, transform.position.z);
        }

        // Vertical input only pitches the mesh, and the floor of -0.5 limits one pitch direction
        // to half the other.
        speedToGoH = Mathf.Max(-0.5f, HelperFuncs.linearClose(speedToGoH, vertical * maxSpeed, 10f));

        shipMesh.transform.localEulerAngles = new Vector3(-speedToGoH * 20f, 0, 0);

        // These buttons are checked before the started test below, so pause, shield and fire
        // respond even before the level has started.
        if (Input.GetButtonDown("Fire3"))
        {
            GameMenu.instance.onPauseClicked();
        }

        if (Input.GetButton("Fire2"))
        {
            this.shieldStart();
        }

        if (Input.GetButton("Fire1"))
        {
            this.fire();
        }


        this.shipFollow.transform.position = HelperFuncs.linearCloseVector3Out(new Vector3(6, 6f, 6f), this.transform.position, this.shipFollow.transform.position);

        // Shield drain and recharge, energy regeneration and the beam damage timer all stay frozen
        // until the level has started.
        if (!GameMenu.instance.levelText.started)
            return;

        if (shieldRunning)
        {
            if (!this.shieldObject.activeSelf)
            {
                this.shieldObject.SetActive(true);
            }
            // At 30 per second a full shield lasts about 3.3 seconds. Recharge at 10 per second
            // takes 10 seconds from empty and is capped at exactly 100, which the check in
            // shieldStart compares against.
            shield -= Time.deltaTime * 30f;
            if (shield < 0f)
            {
                shield = 0f;
                shieldRunning = false;
            }
        }
        else
        {
            if (this.shieldObject.activeSelf)
            {
                this.shieldObject.SetActive(false);
            }
            shield = Mathf.Min(100f, shield + Time.deltaTime * 10f);
        }

        GameMenu.instance.setShieldBar(shield);

        this.continousWepaonTimer -= Time.deltaTime;

        energy += Time.deltaTime;

        if (energy > 100)
            energy = 100;

        GameMenu.instance.setHealthBar(energy);


    }

    public void shieldStart()
    {
        // The shield can only be raised from a full charge, so a partly drained shield must
        // recharge completely first.
        if (shield == 100f)
            shieldRunning = true;
    }

    public void fire()
    {
        // The timer advances only on calls that do not fire, so it builds only while Fire1 is
        // held. Once it passes 0.15, each gun spawns a bullet and the timer resets.
        if (fireRateTimer > fireRate)
        {
            GameObject newBulletGo = Instantiate(bulletPrefab);
            Bullet newBullet = newBulletGo.GetComponent<Bullet>();
            newBullet.transform.position = leftGun.transform.position;
            newBullet.transform.rotation = leftGun.transform.rotation;
            newBullet.speed = 150f;

            newBulletGo = Instantiate(bulletPrefab);
            newBullet = newBulletGo.GetComponent<Bullet>();
            newBullet.transform.position = rightGun.transform.position;
            newBullet.transform.rotation = rightGun.transform.rotation;
            newBullet.speed = 150f;

            fireRateTimer = 0f;
        }
        else
        {
            fireRateTimer += Time.deltaTime;
        }
    }

    public void explode(float _damage = 1f)
    {
        // While the shield runs, every hit is ignored.
        if (shieldRunning)
            return;

        energy -= _damage;

        if (energy <= 0)
        {
            Explosions.instance.explodeMedium(this.transform.position);

            GameMenu.instance.setHiScore();
            GameMenu.instance.setHiScoreText();

            // The camera is detached before the ship is deactivated so it stays active, and time
            // slows to a tenth for the end sequence.
            Camera.main.transform.SetParent(null);
            this.gameObject.SetActive(false);

            Time.timeScale = 0.1f;
            GameMenu.instance.onGameEnd();
        }
        else
        {
            GameMenu.instance.setHealthBar(energy);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        Bullet b = other.gameObject.GetComponent<Bullet>();
        if (b)
        {
            if (b.isEnemy)
            {
                this.explode(b.power);
                Explosions.instance.explodeEnemySmall(b.transform.position);
            }
        }

    }

    void OnTriggerStay(Collider other)
    {
        // Beam damage applies at most once per 0.1 seconds of this timer while contact lasts, and
        // only for colliders whose parent carries a Beamer.
        if (continousWepaonTimer < 0)
        {
            if (other.gameObject.transform.parent)
            {
                Beamer beamer = other.gameObject.transform.parent.GetComponent<Beamer>();
                if (beamer)
                {
                    this.explode(beamer.power);
                    Explosions.instance.explodeEnemySmall(this.transform.position);                    
                    continousWepaonTimer = 0.1f;
                }
            }
        }
    }

}
