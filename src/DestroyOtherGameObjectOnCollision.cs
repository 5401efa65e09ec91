/*
 * Removes objectToDestroy at once when a Player-tagged collider enters this object's trigger.
 */
using UnityEngine;

public class DestroyOtherGameObjectOnCollision : MonoBehaviour
{
    public GameObject objectToDestroy;
    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
            Destroy(objectToDestroy);
    }
}
