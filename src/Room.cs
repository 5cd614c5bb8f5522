using UnityEngine;

public class Room : MonoBehaviour
{
    public Door firstDoor;
}
