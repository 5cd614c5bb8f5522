/*
 * Enemy that runs toward the player's side; at start its speed shifts by up to ±1 with the default
 * variance of 2.
 */
using UnityEngine;

public class ChaseEnemy : Enemy
{
    public float moveSpeedVariance = 2f;

    protected override void Start()
    {
        base.Start();
        moveSpeed += moveSpeedVariance * (Random.value - 0.5f);
    }

    protected override void HandleMovement()
    {
        targetVelocity = new Vector2(moveSpeed * Mathf.Sign(distToPlayer.x), rb.velocity.y);
    }
}
