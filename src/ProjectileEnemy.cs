/*
 * Enemy that walks toward the player until within 10 units horizontally, then stands still and
 * fires projectiles aimed at the player on a fixed cooldown.
 */
using UnityEngine;

public class ProjectileEnemy : Enemy
{
    public GameObject projectile;
    public float shootCooldown = 2f;
    public float projectileMovespeed = 5f;

    float shootTimer = 1f;

    protected override void Start()
    {
        base.Start();
        // A random first delay of 0 to 3 seconds keeps several of these enemies from firing in
        // step.
        shootTimer = Random.Range(0f, 3f);
    }

    protected override void HandleMovement()
    {
        if (Mathf.Abs(distToPlayer.x) > 10f)
            targetVelocity = new Vector2(moveSpeed * Mathf.Sign(distToPlayer.x), rb.velocity.y);
        else
            targetVelocity = new Vector2(0f, rb.velocity.y);

        shootTimer -= Time.deltaTime;

        // The x distance is signed, so a player anywhere to the left is always in range.
        if (distToPlayer.x < 24f && shootTimer < 0)
        {
            var shot = Instantiate(projectile, transform.position + 2 * Vector3.up, Quaternion.identity);
            Vector2 norm = transform.position - Player.instance.transform.position;
            // Negating the player-to-enemy vector gives the direction toward the player, and
            // normalising it keeps the speed at projectileMovespeed.
            shot.GetComponent<Rigidbody2D>().velocity = -norm.normalized * projectileMovespeed;
            Destroy(shot, 3f);
            shootTimer = shootCooldown;
        }
    }
}
