/*
 * Costs the player one health each time a player collider enters this trigger, unless the player
 * is rolling or the game is over.
 */
using UnityEngine;

public class Item : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (!GameManager.instance.gameOver && collision.CompareTag("Player") && !Player.instance.rolling)
        {
            // Lowered before SubtractHealth, which uses the new value to pick the icon to remove.
            Player.instance.health--;
            GameManager.instance.SubtractHealth();
            CameraController.instance.ShakeScreenBig();
        }
    }
}
