/*
 * Plays audioClip once, about timeToPlay seconds after the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaySoundOnTime : MonoBehaviour
{
    AudioSource audioSour;
    public AudioClip audioClip;
    public float timeToPlay;

    bool isPlaying;
    void Start()
    {
        audioSour = GetComponent<AudioSource>();
    }


    void Update()
    {
        // A new timer starts every frame; isPlaying lets only the first to finish play the clip,
        // and the rest do nothing.
        StartCoroutine(PlayOnTime());
    }

    IEnumerator PlayOnTime()
    {
        yield return new WaitForSeconds(timeToPlay);
        {
            if (isPlaying == false)
            {
                audioSour.PlayOneShot(audioClip);
                Debug.Log("fffffffff");
                isPlaying = true;
            }
        }


    }
}
