/*
 * Plays audioClip once on this object's AudioSource whenever a collider whose tag equals
 * triggerObj enters; PlayOneShot lets plays overlap.
 */
using UnityEngine;

public class PlayClipOnTrigger : MonoBehaviour
{
    AudioSource audioSour;
    public AudioClip audioClip;
    public string triggerObj;

    void Start()
    {
        audioSour = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(triggerObj))
        {
            audioSour.PlayOneShot(audioClip);
        }
    }
}
