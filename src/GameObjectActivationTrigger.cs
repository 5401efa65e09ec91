/*
 * Hides obj at start and shows it when a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class GameObjectActivationTrigger : MonoBehaviour
{
    public GameObject obj;

    void Start()
    {
        obj.SetActive(false);

    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            obj.SetActive(true);
        }
    }
}
