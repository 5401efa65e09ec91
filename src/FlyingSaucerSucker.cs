/*
 * When a Player-tagged collider enters, sets the player's scale to newScale on x and y with z at 1
 * and plays a one-shot sound; the scale is set, not multiplied, so repeat entries leave it at
 * newScale.
 */
using UnityEngine;

public class FlyingSaucerSucker : MonoBehaviour
{

    public Transform player;
    public float newScale = 0.5f;
    public AudioClip suckingSound;
    AudioSource audioSource;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            player.localScale = new Vector3(newScale, newScale, 1);
            audioSource.PlayOneShot(suckingSound);
        }
    }
}
