/*
 * When a Player enters this trigger, it flags the animator and, after timeForActivation seconds,
 * swaps two objects: ChangingDirection is shown and normalDirection is hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivationButtonForChangingDirection : MonoBehaviour
{
    public GameObject normalDirection;

    public GameObject ChangingDirection;

    public Animator animtr;

    public float timeForActivation;

    void Start()
    {
        animtr = animtr.GetComponent<Animator>();

        // Only ChangingDirection is hidden here; normalDirection keeps the active state the scene
        // gave it until the swap.
        ChangingDirection.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            animtr.SetBool("OnTrigger", true);
            StartCoroutine(PlatformActivation());
        }
    }

    IEnumerator PlatformActivation()
    {
        yield return new WaitForSeconds(timeForActivation);

        ChangingDirection.SetActive(true);
        normalDirection.SetActive(false);
    }
}
