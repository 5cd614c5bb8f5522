/*
 * Enemy that moves horizontally at a constant moveSpeed, wherever the player is.
 */
using UnityEngine;

public class PatrolEnemy : Enemy
{
    protected override void HandleMovement()
    {
        targetVelocity = new Vector2(moveSpeed, rb.velocity.y);
    }
}
