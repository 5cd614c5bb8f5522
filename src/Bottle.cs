/*
 * On hitting an obstacle, spawns a big explosion that lasts 0.2 seconds and destroys the bottle.
 */
using UnityEngine;

public class Bottle : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Obstacle"))
        {
            Destroy(Instantiate(GameManager.instance.bigExplosion, transform.position, Quaternion.identity), 0.2f);
            Destroy(gameObject);
        }
    }
}
