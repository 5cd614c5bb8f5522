using System.Collections;
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player instance;

    public int health = 0;
    public float moveSpeed = 8f;
    public float rollTime = 0.5f;

    [HideInInspector]
    public bool rolling = false;

    private Rigidbody2D rb;

    private void Awake()
    {
        // Set in Awake, so GameManager.Start can fill the health before any Update runs.
        instance = this;
        rb = GetComponent<Rigidbody2D>();
    }

    private void Update()
    {
        if (health <= 0)
        {
            GameManager.instance.GameOver();
            return;
        }

        rb.velocity = new Vector2(Input.GetAxis("Horizontal") * moveSpeed, rb.velocity.y);

        if (Input.GetButtonDown("Roll") && !rolling)
        {
            StartCoroutine(Roll());
        }
    }

    private IEnumerator Roll()
    {
        rolling = true;
        yield return new WaitForSeconds(rollTime);
        rolling = false;
    }
}
