/*
 * When an enemy touches it, takes amount from that enemy's health, shakes the screen slightly and
 * shows a small explosion that lasts 0.2 seconds.
 */
using UnityEngine;

public class Apple : MonoBehaviour
{
    public int amount = 1;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Enemy"))
        {
            collision.GetComponent<Enemy>().health -= amount;
            CameraController.instance.ShakeScreenSmall();
            Destroy(Instantiate(GameManager.instance.smallExplosion, transform.position, Quaternion.identity), 0.2f);
        }
    }
}
