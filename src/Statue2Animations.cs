/*
 * Keeps this object's AudioSource disabled until a Player-tagged collider enters, then sets the
 * isActive animation flag at once and enables the AudioSource timeForAlarm seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Statue2Animations : MonoBehaviour
{
    private Animator anim;
    private AudioSource audSrc;
    public AudioClip audClip;
    public float timeForAlarm;
    void Start()
    {
        anim = GetComponent<Animator>();
        audSrc = GetComponent<AudioSource>();
        audSrc.enabled = false;
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            anim.SetBool("isActive", true);
            // Each entry starts its own delay; later ones re-enable an already enabled source.
            StartCoroutine(AlarmActivation());
        }
    }

    IEnumerator AlarmActivation()
    {
        yield return new WaitForSeconds(timeForAlarm);
        {
            audSrc.enabled = true;
        }
    }
}
