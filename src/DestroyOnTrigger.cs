/*
 * Removes this object timeToDestroy seconds after a Player-tagged collider enters its trigger.
 */
using UnityEngine;

public class DestroyOnTrigger : MonoBehaviour
{
    public float timeToDestroy;

    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
            Destroy(this.gameObject, timeToDestroy);
    }
}
