/*
 * Declares a component with no members, so attaching it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class Home : MonoBehaviour
{

}
