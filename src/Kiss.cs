/*
 * Homes in on the player at a constant speed and, on touching a player who isn't rolling, takes
 * one health and destroys itself.
 */
using UnityEngine;

public class Kiss : MonoBehaviour
{

    public float kissMoveSpeed = 4;

    // Update is called once per frame
    void Update()
    {
        // Stops steering once the player object is gone.
        if (!Player.instance)
            return;

        // This points from the player to this object, so its negated direction heads toward the
        // player.
        Vector2 target = this.transform.position - Player.instance.transform.position;
        GetComponent<Rigidbody2D>().velocity = -target.normalized * kissMoveSpeed;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if(!GameManager.instance.gameOver && collision.CompareTag("Player") && !Player.instance.rolling)
        {
            Player.instance.health--;
            GameManager.instance.SubtractHealth();
            CameraController.instance.ShakeScreenBig();

            Destroy(this.gameObject);
        }
    }
}
