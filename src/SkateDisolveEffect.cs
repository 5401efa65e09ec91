/*
 * Dissolves this sprite once the player enters, and timeToDeact seconds later freezes the player:
 * its animator and audio are turned off and its horizontal motion is locked.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkateDisolveEffect : MonoBehaviour
{

    public Rigidbody2D playerRB;
    public PlayerController playerController;

    public AudioSource playerAudio;
    public float timeToDeact;
    private Material material;
    private bool canDisolve;
    public float fade = 1f;
    private bool isDissolving;
    void Start()
    {
        material = GetComponent<SpriteRenderer>().material;
        // Re-fetches each reference from its own GameObject.
        playerRB = playerRB.GetComponent<Rigidbody2D>();
        playerController = playerController.GetComponent<PlayerController>();
        playerAudio = playerAudio.GetComponent<AudioSource>();

    }

    void Update()
    {
        if (canDisolve)
        {
            isDissolving = true;
        }


        if (isDissolving)
        {
            // With fade starting at 1, _Fade reaches 0 after about one second; canDisolve stays
            // set, so 0 keeps being written.
            fade -= Time.deltaTime;

            if (fade <= 0f)
            {
                fade = 0f;
                isDissolving = false;
            }
            material.SetFloat("_Fade", fade);

        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            canDisolve = true;
            StartCoroutine(StopPlayer());
        }

    }

    IEnumerator StopPlayer()
    {
        yield return new WaitForSeconds(timeToDeact);
        playerController.animator.enabled = false;
        playerAudio.enabled = false;
        // Assignment replaces the whole constraint mask, so only X is frozen and any earlier
        // rotation freeze is cleared.
        playerRB.constraints = RigidbodyConstraints2D.FreezePositionX;

    }
}
