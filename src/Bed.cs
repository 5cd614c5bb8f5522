/*
 * Once the level is complete and the player reaches the bed, the day advances and new items spawn:
 * one lunch item and one desk item. The arrow is then removed.
 */
using UnityEngine;

public class Bed : MonoBehaviour
{
    public GameObject soda;
    public GameObject apple;
    public GameObject paper;
    public Transform lunchSpot;
    public Transform deskSpot;
    public GameObject arrow;

    public void GenerateItems()
    {
        // Random.Range with int bounds excludes the upper bound, so this gives 0 or 1 with equal
        // chance, placing either soda or an apple at the lunch spot.
        switch (Random.Range(0, 2))
        {
            case 0:
                Instantiate(soda, lunchSpot.transform.position, Quaternion.identity);
                break;
            case 1:
                Instantiate(apple, lunchSpot.transform.position, Quaternion.identity);
                break;
        }

        // Both outcomes place the paper prefab at the desk spot.
        switch (Random.Range(0, 2))
        {
            case 0:
                Instantiate(paper, deskSpot.transform.position, Quaternion.identity);
                break;
            case 1:
                Instantiate(paper, deskSpot.transform.position, Quaternion.identity);
                break;
        }

        Destroy(arrow);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Touching the bed before the level is complete does nothing.
            if (GameManager.instance.levelComplete)
            {
                GameManager.instance.IncrementDay();
                GenerateItems();
            }
        }
    }
}
