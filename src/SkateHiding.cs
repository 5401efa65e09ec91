/*
 * Every frame starts two timers: timeToActive after a start the Hide animation flag is set, and
 * timeToDeactivate after a start this object is deactivated, which ends Update and stops its
 * coroutines.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SkateHiding : MonoBehaviour
{
    public Animator skateAnim;
    public SkateFloating skateScript;
    public float timeToActive;
    public float timeToDeactivate;

    public GameObject skate;



    void Update()
    {
        StartCoroutine(ActiveSkate());
        StartCoroutine(DisableSkate());

    }

    IEnumerator ActiveSkate()
    {
        yield return new WaitForSeconds(timeToActive);
        {
            Debug.Log("HideSkate");
            skateAnim.SetBool("Hide", true);
           // Adds a further deactivation timer counted from this point.
           StartCoroutine(DisableSkate());
        }
    }
    IEnumerator DisableSkate()
    {
        
        yield return new WaitForSeconds(timeToDeactivate);
        {
            this.gameObject.SetActive(false);
        }
    }
}
