using UnityEngine;

public class DestroyOnCollision : MonoBehaviour
{
    public GameObject objectToDestroy;
    public float timeToDestroy;

    void OnCollisionEnter2D(Collision2D collision)
    {

        // Only a collider tagged Ground starts the removal of objectToDestroy, timeToDestroy
        // seconds later.
        if (collision.collider.CompareTag("Ground"))
        {
            Debug.Log("dfdfddddddddddddddddd");
            Destroy(objectToDestroy, timeToDestroy);
        }
            
    }
}
