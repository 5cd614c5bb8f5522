using UnityEngine;

/// <summary>
/// Has no behaviour of its own. The score is held by HighScoreManager.
/// </summary>
public class HighScore : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
