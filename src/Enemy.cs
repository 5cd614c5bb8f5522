/*
 * Base enemy: each frame it dies if its health is gone, becomes active once the player is within
 * range horizontally, gets a target velocity from HandleMovement and eases its x velocity toward
 * it, then flips to face its motion. Subclasses override HandleMovement to set targetVelocity; the
 * default keeps the current velocity. Touching a player who is not rolling costs one health.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    protected Rigidbody2D rb;

    protected Vector2 targetVelocity;
    protected float currentVelocityX;

    public int health = 5;
    public float moveSpeed = 6f;

    public float amount = 0.1f;

    /// <summary>
    /// Once set true it stays true, so an enemy keeps moving after the player leaves range.
    /// </summary>
    bool enabled = false;
    protected Vector2 distToPlayer = Vector2.zero;
    protected bool facingRight = true;

    protected float turnSmoothness = 0.2f;

    public float rangeToEnable = 20f;
    public float timeSinceEnabled = 0f;

    protected virtual void OnTriggerEnter2D(Collider2D collision)
    {
        if (GameManager.instance.gameOver)
            return;

        if (collision.CompareTag("Player"))
        {
            if (!Player.instance.rolling)
            {
                Player.instance.health -= 1;
                GameManager.instance.SubtractHealth();
                CameraController.instance.ShakeScreenBig();
            }
        }
    }

    protected virtual void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

    protected virtual void Update()
    {
        if (GameManager.instance.gameOver)
            return;

        if (health <= 0)
        {
            // There is a 16% chance of dropping pizza. The force is up to 325 either way on each
            // axis, and the pizza is removed after 15 seconds.
            if (Random.value < 0.16f)
            {
                var pizza = Instantiate(GameManager.instance.pizzaDrop, transform.position + 2 * Vector3.up, Quaternion.identity);
                pizza.GetComponent<Rigidbody2D>().AddForce(new Vector2(650 * (Random.value - 0.5f), 650 * (Random.value - 0.5f)));
                Destroy(pizza, 15f);
            }
            
            // Destroy takes effect at the end of the frame, so the rest of this Update still runs
            // once.
            Destroy(gameObject);
        }

        distToPlayer = Player.instance.transform.position - transform.position;

        if (Mathf.Abs(distToPlayer.x) <= rangeToEnable)
        {
            enabled = true;
        }

        if (enabled)
        {
            timeSinceEnabled += Time.deltaTime;
            HandleMovement();

            // SmoothDamp eases the current x velocity toward the target over about turnSmoothness
            // seconds, keeping currentVelocityX between frames; y is used as given.
            var targetVelocityX = Mathf.SmoothDamp(rb.velocity.x, targetVelocity.x, ref currentVelocityX, turnSmoothness);
            targetVelocity = new Vector2(targetVelocityX, targetVelocity.y);
            rb.velocity = targetVelocity;
        }

        // Flipping only when x velocity crosses zero keeps the last facing while the enemy stands
        // still.
        if (facingRight)
            if (rb.velocity.x < 0)
            {
                facingRight = false;
                transform.localScale = new Vector2(-Mathf.Abs(transform.localScale.x), transform.localScale.y);
            }

        if (!facingRight)
            if (rb.velocity.x > 0)
            {
                facingRight = true;
                transform.localScale = new Vector2(Mathf.Abs(transform.localScale.x), transform.localScale.y);
            }
    }

    protected virtual void HandleMovement()
    {
        targetVelocity = new Vector2(rb.velocity.x, rb.velocity.y);
    }
}
