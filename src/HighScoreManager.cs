using UnityEngine;

public class HighScoreManager : MonoBehaviour
{
    public static HighScoreManager instance;

    public int highscore = 0;

    // Start is called before the first frame update
    void Start()
    {
        // Keeps one instance: a copy found in a reloaded scene removes itself.
        if (instance != null)
        {
            Destroy(this.gameObject);
        }
        else
        {
            instance = this;
        }

        // Survives scene loads so the score carries from the game back to the menu.
        DontDestroyOnLoad(this.gameObject);
    }
}
