/*
 * Logs a win message when a Player-tagged collider enters the trigger.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D colInfo)
    {
        if (colInfo.CompareTag("Player"))
        {
            Debug.Log("GAME WON! :D");
        }
    }
}
