// The host's part of Unity: loads the menu, presses Start Game as its button would, holds right,
// and reports the contacts that the physics would find. All it prints is read from the scripts.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("MainMenu");
Run(1);
Console.WriteLine("Menu high score: " + Engine.All<MainMenu>()[0].highscoreText.text);

Engine.All<MainMenu>()[0].StartGame();
Run(1);
var game = GameManager.instance;
Input.SetAxis("Horizontal", 1);
for (int second = 0; second < 3; second++)
{
    Run(1);
    Show();
}

while (!game.gameOver)
{
    float playerX = Player.instance.transform.position.x;
    var nearest = Engine.All<Enemy>().OrderBy(enemy => Math.Abs(enemy.transform.position.x - playerX)).First();
    Console.WriteLine(nearest.gameObject.name + " touches the player");
    nearest.gameObject.SendMessage("OnTriggerEnter2D", Player.instance.GetComponent<Collider2D>());
    Run(1);
    Show();
}
Console.WriteLine("Game over text shown: " + game.gameOverText.activeSelf + ", time scale " + Time.timeScale);

Run(4);
Console.WriteLine("Menu high score: " + Engine.All<MainMenu>()[0].highscoreText.text);

void Show()
{
    Console.WriteLine($"{game.dayText.text}, health {Player.instance.health}, player x {Player.instance.transform.position.x:0.0}, camera x {CameraController.instance.transform.position.x:0.0}");
}

static void Run(float seconds)
{
    for (int frame = 0; frame < seconds * 50; frame++)
        Engine.Frame(0.02f);
}
