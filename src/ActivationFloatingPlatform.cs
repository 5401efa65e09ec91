/*
 * Hides a platform at start; on each Player entry it plays a clip at once and shows the platform
 * timeForActivation seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivationFloatingPlatform : MonoBehaviour
{
    public GameObject platformToActivate;

    public float timeForActivation;

    AudioSource platSound;
    public AudioClip platClip;

    // Start is called before the first frame update
    void Start()
    {
        platformToActivate.SetActive(false);

        // OnTriggerEnter2D plays the clip through this source, so this object needs an AudioSource
        // component.
        platSound = GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(PlatformActivation());

            platSound.PlayOneShot(platClip);
        }
    }

    IEnumerator PlatformActivation()
    {
        yield return new WaitForSeconds(timeForActivation);

        platformToActivate.SetActive(true);
    }
}
