/*
 * On each Fire1 press, it sets the camera's Shake flag, triggers the player's MeleeAttack
 * animation and plays the melee clip. A coroutine clears Shake 0.4 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Attack reads Fire1 input itself, so Update calls it every frame.
/// </summary>
public class MeleeAttack : MonoBehaviour
{
    public Animator camAnim;
    public Animator playerAnim;
    public AudioSource audioSrc;
    public AudioClip meeleSound;


    private void Start()
    {
        camAnim = camAnim.GetComponent<Animator>();
        playerAnim = playerAnim.GetComponent<Animator>();
    }

    void Update()
    {
        Attack();
    }

    public void Attack()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            camAnim.SetBool("Shake", true);
            playerAnim.SetTrigger("MeleeAttack");

            audioSrc.PlayOneShot(meeleSound);
            // Each press starts its own coroutine, so an earlier press can clear Shake while a
            // later one is still running.
            StartCoroutine(StopCamAnim());
        }
    }
    IEnumerator StopCamAnim()
    {
        // Scaled time, so slow motion lengthens the shake in real seconds.
        yield return new WaitForSeconds(.4f);
        camAnim.SetBool("Shake", false);
    }
}
