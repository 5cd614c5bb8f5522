/*
 * Turns camera auto-scrolling on or off when the main camera enters this trigger, and starts or
 * stops the game music to match.
 */
using UnityEngine;

public class AffectScroll : MonoBehaviour
{
    public bool startScroll = true;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("MainCamera"))
        {
            if (startScroll)
            {
                // Play audio
                GameManager.instance.music.Play();
            }
            else
            {
                GameManager.instance.music.Stop();
            }
            CameraController.instance.scroll = startScroll;
        }
    }
}
