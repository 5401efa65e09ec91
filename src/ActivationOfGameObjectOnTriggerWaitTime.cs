/*
 * Hides objectToActivate at start and shows it timeToWait seconds after a Player-tagged collider
 * enters, with each entry starting its own delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActivationOfGameObjectOnTriggerWaitTime : MonoBehaviour
{
    public GameObject objectToActivate;
    public float timeToWait;

    void Start()
    {
        objectToActivate.SetActive(false);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {

        if (collision.CompareTag("Player"))
            StartCoroutine(WaitTime());
    }

    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(timeToWait);
        objectToActivate.SetActive(true);
    }
}
