/*
 * Stationary enemy that fires a kiss toward the player every shootCooldown seconds; each kiss is
 * removed after five seconds.
 */
using UnityEngine;

public class Sally : Enemy
{
    public GameObject kiss;
    public float shootCooldown = 4f;
    public float kissMoveSpeed = 4f;

    float shootTimer = 1f;

    protected override void Start()
    {
        base.Start();
    }

    protected override void HandleMovement()
    {
        targetVelocity = new Vector2(0f, rb.velocity.y);

        shootTimer -= Time.deltaTime;

        // The x distance is signed, so this passes whenever the player is left of Sally or within
        // 24 units to her right. The first kiss comes after one active second.
        if (distToPlayer.x < 24f && shootTimer < 0)
        {
            var kissI = Instantiate(kiss, transform.position + 2 * Vector3.up, Quaternion.identity);
            Vector2 norm = transform.position - Player.instance.transform.position;
            kissI.GetComponent<Rigidbody2D>().velocity = -norm.normalized * kissMoveSpeed;
            Destroy(kissI, 5f);
            shootTimer = shootCooldown;
        }
    }
}
