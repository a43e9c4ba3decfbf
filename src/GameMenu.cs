/*
 * Keeps the score and drives the on-screen game display: the score and hi-score texts, the level
 * label, the health and shield bars, and the pause, game-over and congratulations panels. The
 * hi-score is kept in PlayerPrefs under "hiScore". setHiScore only stores the score, and
 * setHiScoreText reads the stored value back, so the text shows a new record only if setHiScore
 * runs first.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
	public static GameMenu instance;

	public static bool holovitMode;

	public LevelText levelText;

	public Text scoreText;
	public Text hiScoreText;
	public Text levelNoText;

	public Image healthBar;
	public Image shieldBar;

	public GameObject pauseMenu;
	public GameObject gameOverMenu;
	public GameObject congratsMenu;

	public int score;

	void Awake()
	{
		instance = this;
	}

	public void addScore(int _score)
	{
		score += _score;
		scoreText.text = "" + score;
	}

	public void setHiScore()
	{
		// GetInt gives 0 when the key is missing, so on the first game any positive score is
		// stored, while a score of 0 is not.
		if(score > PlayerPrefs.GetInt("hiScore"))
		{
			PlayerPrefs.SetInt("hiScore" , score);
		}
	}

	public void setHiScoreText()
	{
		hiScoreText.text = "" + PlayerPrefs.GetInt("hiScore");
	}

	public void setLevelNo()
	{
		levelNoText.text = "Level " + (LevelSelect.currentLevelNo + 1);
	}

	public void setHealthBar(float _value)
	{
		// The bars take values on a 0 to 100 scale: 75 gives a fillAmount of 0.75.
		healthBar.fillAmount = _value / 100f;
	}

	public void setShieldBar(float _value)
	{
		shieldBar.fillAmount = _value / 100f;
	}

	public void onPauseClicked()
	{
		Sounds.instance.buttonPlay();

		pauseMenu.SetActive(!pauseMenu.activeSelf);
		// The panel's new state decides the speed, so the first click freezes time at 0 and a
		// second click restores it to 1.
		Time.timeScale = pauseMenu.activeSelf ? 0f : 1f;
	}

	public void onGameEnd()
	{
		Sounds.instance.menuPlay();

		gameOverMenu.SetActive(true);
	}

	public void onCongrats()
	{
		Sounds.instance.menuPlay();

		congratsMenu.SetActive(true);
	}
}
