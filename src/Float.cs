using UnityEngine;

public class Float : MonoBehaviour
{
    Vector2 originalPosition;
    // Start is called before the first frame update
    void Start()
    {
        originalPosition = transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        // Realtime clock keeps the bob going while the game is paused; amplitude 0.25 units.
        transform.position = new Vector2(originalPosition.x, originalPosition.y + Mathf.Sin(3 * Time.realtimeSinceStartup) / 4);
    }
}
