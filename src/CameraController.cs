/*
 * Moves the camera every frame, either scrolling right at the GameManager's scroll speed or
 * following the player's x, and then adds a horizontal shake offset. Apples and enemies start the
 * shake coroutines through the static instance, and starting a new shake stops any that is
 * running. The camera's trigger collider opens doors as it reaches them and closes them as it
 * leaves.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CameraController : MonoBehaviour
{
    public static CameraController instance;
    public bool scroll = true;

    private float xOffset = 0f;

    private float screenShakeRate = 0.014f;

    // Start is called before the first frame update
    private void Start()
    {
        // Set in Start rather than Awake, so the instance is null until this object's Start has
        // run.
        instance = this;
    }

    // Update is called once per frame
    private void Update()
    {
        // With no player present, the camera does not move at all.
        if (!Player.instance)
            return;

        if (scroll)
        {
            transform.Translate(new Vector3(GameManager.instance.scrollSpeed * Time.deltaTime, 0, 0));
        }
        else
        {
            transform.position = new Vector3(Player.instance.transform.position.x, transform.position.y, transform.position.z);
        }

        // In scroll mode the offset is added on top of the previous frame's position, so it adds
        // up for each frame it is nonzero. In follow mode, x is reset to the player's x before the
        // offset is added.
        transform.position = new Vector3(transform.position.x + xOffset, transform.position.y, transform.position.z);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Door"))
        {
            collision.GetComponent<Door>().OpenDoor();
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Door"))
        {
            collision.GetComponent<Door>().CloseDoor();
        }
    }

    public void ShakeScreenSmall()
    {
        // Stopping every coroutine on this component first means a new shake replaces one in
        // progress, so two shakes never write xOffset at once.
        StopAllCoroutines();
        StartCoroutine(SmallScreenShake());
    }

    private IEnumerator SmallScreenShake()
    {
        // Offsets alternate sides and shrink in size. Each is held for screenShakeRate seconds (at
        // least one frame) and the shake ends at zero.
        xOffset = 0.18f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
        yield return new WaitForSeconds(screenShakeRate);

        xOffset = -0.16f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
        yield return new WaitForSeconds(screenShakeRate);

        xOffset = 0.14f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
        yield return new WaitForSeconds(screenShakeRate);

        xOffset = -0.12f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
    }

    public void ShakeScreenBig()
    {
        StopAllCoroutines();
        StartCoroutine(BigScreenShake());
    }

    private IEnumerator BigScreenShake()
    {
        xOffset = 0.4f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
        yield return new WaitForSeconds(screenShakeRate);

        xOffset = -0.35f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
        yield return new WaitForSeconds(screenShakeRate);

        xOffset = 0.33f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
        yield return new WaitForSeconds(screenShakeRate);

        xOffset = -0.3f;
        yield return new WaitForSeconds(screenShakeRate);
        xOffset = 0;
    }
}
