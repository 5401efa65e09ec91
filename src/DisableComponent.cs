/*
 * After a Player-tagged collider enters, waits timeToDisable seconds, then stops the animator and
 * puts spriteObj on this object's renderer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DisableComponent : MonoBehaviour
{

    public Animator animtr;
    public float timeToDisable;
    SpriteRenderer rend;
    public Sprite spriteObj;
    void Start()
    {
        animtr = animtr.GetComponent<Animator>();
        rend = GetComponent<SpriteRenderer>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
            StartCoroutine(DisableComp());
    }

    IEnumerator DisableComp()
    {
        yield return new WaitForSeconds(timeToDisable);
        // Stopping the animator freezes its animation, leaving spriteObj as the shown frame.
        animtr.enabled = false;
        rend.sprite = spriteObj;
    }
}
