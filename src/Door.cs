/*
 * Switches a door between an open state, with its box collider off and the open sprite shown, and
 * a closed state that turns the collider back on. The camera's trigger drives both.
 */
using UnityEngine;

public class Door : MonoBehaviour
{
    public Sprite openSprite;
    public Sprite closedSprite;
    public AudioSource bellRing;
    BoxCollider2D collider;

    [HideInInspector]
    public bool open = false;

    public bool openOnceDoor = false;

    private void Awake()
    {
        collider = GetComponent<BoxCollider2D>();
    }

    public void OpenDoor()
    {
        // An open-once door ignores further open calls until it is closed.
        if (openOnceDoor && open)
            return;

        open = true;
        // Turning the collider off lets things pass through while the door is open; closing turns
        // it on again to block them.
        collider.enabled = false;
        GetComponent<SpriteRenderer>().sprite = openSprite;
    }

    public void CloseDoor()
    {
        // Open-once doors close without the shared door sound, but an assigned bell rings on every
        // close.
        if (!openOnceDoor)
            GameManager.instance.doorClose.Play();

        if (bellRing != null)
            bellRing.Play(1);

        open = false;
        collider.enabled = true;
        GetComponent<SpriteRenderer>().sprite = closedSprite;
    }

    public void CloseDoorNoSound()
    {
        open = false;
        collider.enabled = true;
        GetComponent<SpriteRenderer>().sprite = closedSprite;
    }
}
