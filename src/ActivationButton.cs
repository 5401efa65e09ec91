/*
 * Hides a platform at start; when a Player-tagged object enters this trigger, it sets the
 * animator's OnTrigger flag and shows the platform timeForActivation seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivationButton : MonoBehaviour
{
    public Animator animtr;

    public GameObject platform1;

    public float timeForActivation;

    void Start()
    {
        animtr = animtr.GetComponent<Animator>();

        platform1.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            animtr.SetBool("OnTrigger", true);
            StartCoroutine(PlatformActivation());
        }
    }

    /// <summary>
    /// Every Player entry starts another of these coroutines, so repeat entries only set the
    /// platform active again.
    /// </summary>
    IEnumerator PlatformActivation()
    {
        yield return new WaitForSeconds(timeForActivation);

        platform1.SetActive(true);
    }
}
