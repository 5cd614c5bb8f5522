/*
 * Runs the main menu: starting loads the game scene, credits show for four seconds, and the best
 * day count from the persistent HighScoreManager is shown every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject creditScreen;

    public TextMeshProUGUI highscoreText;

    public void StartGame()
    {
        StopAllCoroutines();
        SceneManager.LoadScene("MainGame");
    }

    public void ShowCredits()
    {
        StartCoroutine(ShowCreditScreen());
    }

    IEnumerator ShowCreditScreen()
    {
        creditScreen.SetActive(true);
        yield return new WaitForSeconds(4);
        creditScreen.SetActive(false);
    }

    void Update()
    {
        highscoreText.text = HighScoreManager.instance.highscore + " days";
    }
}
