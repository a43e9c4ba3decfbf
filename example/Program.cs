// The start: `dotnet run --project example [seconds]` loads the game scene and plays it as a simple autopilot
// (fire held, steering side to side, shield when full), 60 frames a game second, with a line each game second.
using UnityEngine;

int seconds = args.Length > 0 ? int.Parse(args[0]) : 600;
Scene.load();
for (int frame = 1; frame <= seconds * 60; frame++)
{
	Input.SetButton("Fire1", true);
	Input.SetAxis("Horizontal", System.MathF.Sin(frame / 60f));
	Input.SetButton("Fire2", Ship.instance.shield >= 100);
	Host.Frame(1 / 60f);

	GameMenu menu = GameMenu.instance;
	if (frame % 60 == 0)
		System.Console.WriteLine($"{frame / 60,4} s  {menu.levelNoText.text}  score {menu.score}  hi-score {menu.hiScoreText.text}  health {Ship.instance.energy:F0}  shield {Ship.instance.shield:F0}  enemies {Object.FindObjectsOfType<EnemyShip>().Length}");
	if (menu.gameOverMenu.activeSelf || menu.congratsMenu.activeSelf)
	{
		System.Console.WriteLine((menu.gameOverMenu.activeSelf ? "Game over" : "Congratulations: every level is won") + $"  score {menu.score}  hi-score {menu.hiScoreText.text}");
		return;
	}
}
System.Console.WriteLine($"Time is up after {seconds} s");
