/*
 * Makes a platform shake while the player stands on it, then drop after a delay. Player contact
 * starts the Shake animation and a coroutine that, after fallDelay seconds, hands the Rigidbody2D
 * to physics so gravity pulls it down.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FallingPlatform : MonoBehaviour
{
    private Rigidbody2D rb;
    public float fallDelay;
    public Animator shaker;
    public float duration;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        shaker = shaker.GetComponent<Animator>();
    }

    private void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.CompareTag("Player"))
        {
            shaker.SetBool("Shake", true);
            Debug.Log("hhhh");
            // Each new player contact starts another timer.
            StartCoroutine(Fall());
        }
    }
    private void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.CompareTag("Player"))
        {
            shaker.SetBool("Shake", false);
        }
    }
    IEnumerator Fall()
    {
        yield return new WaitForSeconds(fallDelay);
        rb.isKinematic = false;
        yield return 0;
    }

}
