/*
 * Enables this object's AudioSource at start and disables it timeForAlarm seconds after a
 * Player-tagged collider enters, which stops whatever it is playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Statue2ShakeSound : MonoBehaviour
{
    private AudioSource audSrc;
    public AudioClip audClip;
    public float timeForAlarm;
    void Start()
    {
        audSrc = GetComponent<AudioSource>();
        audSrc.enabled = true;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            StartCoroutine(SoundOff());
        }
    }

    IEnumerator SoundOff()
    {
        yield return new WaitForSeconds(timeForAlarm);
        {
            audSrc.enabled = false;
        }
    }
}
