/*
 * Drives the MainMenu and game-over flow: the best-score text, the credits timer, starting a game,
 * one HighScoreManager kept across games, and the return to the menu.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuShowsTheBestScoreShowsCreditsAndStartsTheGame()
    {
        Load("MainMenu");
        var menu = Engine.All<MainMenu>()[0];
        Assert.Equal("0 days", menu.highscoreText.text);

        menu.ShowCredits();
        Assert.True(menu.creditScreen.activeSelf);
        // Credits are still shown at 3.9 s and gone by 4.1 s.
        Run(3.9f);
        Assert.True(menu.creditScreen.activeSelf);
        Run(0.2f);
        Assert.False(menu.creditScreen.activeSelf);

        menu.StartGame();
        Run(0.04f);
        Assert.Single(Engine.All<GameManager>());
    }

    [Fact]
    public void OneHighScoreManagerKeepsTheBestDayAcrossGames()
    {
        Load("MainMenu");
        Engine.All<MainMenu>()[0].StartGame();
        Run(0.04f);
        Player.health = 0;
        // 3.5 s is enough for the three-second return to the menu.
        Run(3.5f);
        Assert.Equal("1 days", Engine.All<MainMenu>()[0].highscoreText.text);
        Assert.Single(Engine.All<HighScoreManager>());

        // A stored best of 3 outranks the day 1 reached next, so the text must keep 3.
        HighScoreManager.instance.highscore = 3;
        Engine.All<MainMenu>()[0].StartGame();
        Run(0.04f);
        Player.health = 0;
        Run(3.5f);
        Assert.Equal("3 days", Engine.All<MainMenu>()[0].highscoreText.text);
    }

    [Fact]
    public void GameOverStopsTimeAndReturnsToTheMenuAfterThreeRealSeconds()
    {
        Load("MainGame");
        Player.health = 0;
        Run(0.02f);
        Assert.True(Game.gameOver);
        Assert.True(Game.gameOverText.activeSelf);
        Assert.False(Player);
        Assert.Equal(0, Time.timeScale);

        // The menu is not back at 2.92 s but is back by 3.12 s.
        Run(2.9f);
        Assert.Empty(Engine.All<MainMenu>());
        Run(0.2f);
        Assert.Single(Engine.All<MainMenu>());
    }
}
