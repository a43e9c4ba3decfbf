/*
 * Runs level progression and the gate visuals. Each frame it updates the current LevelSelect
 * level. When that level stops running, it advances to the next level, resets the level text,
 * converts leftover ship energy to score and triggers teleporter effects at both gates. The near
 * and far gates shrink toward zero while the level has not started, then grow to full size and the
 * near gate rotates.
 */
using UnityEngine;

public class StarGate : MonoBehaviour
{

    public static StarGate instance;

    public GameObject stargateFarMesh;
    public GameObject enemySpawn;
    public GameObject enemyPrefab, enemy10Prefab, enemyBossPrefab;


    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Both gates start at zero scale so that they grow in when the first level starts.
        this.transform.localScale = Vector3.zero;
        this.stargateFarMesh.transform.localScale = Vector3.zero;

        GameMenu.instance.setLevelNo();
        GameMenu.instance.setHiScoreText();

        
    }

    // Update is called once per frame
    void Update()
    {

        if (LevelSelect.instance == null)
        {
            return;
        }

        if (LevelSelect.currentLevelNo < LevelSelect.list.Count)
        {
            LevelSelect.list[LevelSelect.currentLevelNo].update();
            if (!LevelSelect.list[LevelSelect.currentLevelNo].isRunning)
            {
                LevelSelect.currentLevelNo++;
                // Past the last level, the congratulations screen is shown and the rest of Update
                // is skipped.
                if (LevelSelect.currentLevelNo >= LevelSelect.list.Count)
                {
                    GameMenu.instance.onCongrats();
                    return;
                }
                GoogleAnalyticsV3.instance.LogScreen("Level" + (LevelSelect.currentLevelNo + 1));
                GameMenu.instance.setLevelNo();
                GameMenu.instance.levelText.started = false;

                Explosions.instance.teleporter(this.transform.position);
                Explosions.instance.teleporter(this.stargateFarMesh.transform.position);

                // Energy transfer to score at end of level
                GameMenu.instance.addScore(Mathf.RoundToInt(Ship.instance.energy * 2));
                // Leftover energy has just been credited as score, for example 73.4 energy gives
                // RoundToInt(146.8) = 147 points, before energy is refilled.
                Ship.instance.energy = 100;
                GameMenu.instance.setHealthBar(Ship.instance.energy);

            }
        }

        if (!GameMenu.instance.levelText.started)
        {
            // With speed 2, each frame moves the scale by about 2*dt of the remaining gap, and it
            // snaps to the target within 0.01.
            this.transform.localScale = HelperFuncs.smoothCloseVector3Out(new Vector3(2f, 2f, 2f), new Vector3(0f, 0f, 0f), this.transform.localScale, 0.01f);
            this.stargateFarMesh.transform.localScale = HelperFuncs.smoothCloseVector3Out(new Vector3(2f, 2f, 2f), new Vector3(0f, 0f, 0f), this.stargateFarMesh.transform.localScale, 0.01f);
            return;
        }



        this.transform.localScale = HelperFuncs.smoothCloseVector3Out(new Vector3(2f, 2f, 2f), new Vector3(1f, 1f, 1f), this.transform.localScale, 0.01f);
        this.stargateFarMesh.transform.localScale = HelperFuncs.smoothCloseVector3Out(new Vector3(2f, 2f, 2f), new Vector3(1f, 1f, 1f), this.stargateFarMesh.transform.localScale, 0.01f);


        transform.Rotate(Vector3.up, -Time.deltaTime * 10);

    }

    public Transform getStargateTransform(int _gateId = 0)
    {
        // Id 1 selects the far gate; any other id returns this near gate.
        if (_gateId == 1)
        {
            return this.stargateFarMesh.transform;
        }
        return this.transform;
    }

}
