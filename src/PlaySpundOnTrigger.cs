/*
 * Plays the AudioSource's own clip from the start each time a Player-tagged collider enters.
 */
using UnityEngine;

public class PlaySpundOnTrigger : MonoBehaviour
{
    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            audioSource.Play();
        }
    }
}
