/*
 * Enemy that bobs vertically on a sine of its active time (speed up to 6, period about 2.5
 * seconds) and throws report cards straight left.
 */
using UnityEngine;

public class Principle : Enemy
{
    public GameObject reportCard;
    public float shootCooldown = 1f;
    public float reportCardMoveSpeed = 8f;
    float shootTimer = 2f;

    protected override void Start()
    {
        base.Start();
    }

    protected override void HandleMovement()
    {
        targetVelocity = new Vector2(0, 6 * Mathf.Sin(2.5f * timeSinceEnabled));

        shootTimer -= Time.deltaTime;

        // The x distance is signed, so the check also passes whenever the player is to the left.
        // The first throw comes after 2 active seconds and later ones 0.85 to 1.2 seconds apart.
        if (distToPlayer.x < 24f && shootTimer < 0)
        {
            var shot = Instantiate(reportCard, transform.position + 2 * Vector3.up, Quaternion.identity);
            shot.GetComponent<Rigidbody2D>().velocity = new Vector2(-reportCardMoveSpeed, 0);
            Destroy(shot, 3.5f);
            shootTimer = shootCooldown + Random.Range(-0.15f, 0.2f);
        }
    }
}
