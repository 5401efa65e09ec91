/*
 * On Player entry, plays a one-shot sound, turns off the two spe world background sound objects
 * and turns on the two alien ones at once, and moves the player to the portal's position
 * timeToTeleport seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PortalToTheAlienWorld : MonoBehaviour
{
    public GameObject player;
    public GameObject portal;
    public float timeToTeleport;

    AudioSource audioSrc;
    public AudioClip audioClip;

    public GameObject speWorldBackgSound1;
    public GameObject speWorldBackgSound2;

    public GameObject alienWorldBackgSound1;
    public GameObject alienWorldBackgSound2;

    void Start()
    {
        // Alien background objects start off; only a Player entry turns them on.
        alienWorldBackgSound1.SetActive(false);
        alienWorldBackgSound2.SetActive(false);

        audioSrc = GetComponent<AudioSource>();

    }

    void Update()
    {

    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            audioSrc.PlayOneShot(audioClip);
            StartCoroutine(Teleport());

            speWorldBackgSound1.SetActive(false);
            speWorldBackgSound2.SetActive(false);

            alienWorldBackgSound1.SetActive(true);
            alienWorldBackgSound2.SetActive(true);
        }

    }

    IEnumerator Teleport()
    {
        yield return new WaitForSeconds(timeToTeleport);
        {
            // Built from x and y only, so the player's z becomes 0.
            player.transform.position = new Vector2(portal.transform.position.x, portal.transform.position.y);
        }
    }
}
