/*
 * Starts this sprite's material fully transparent and, once a Player-tagged collider enters, fades
 * it in over about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FadeInObjects : MonoBehaviour
{

    SpriteRenderer rend;

    void Start()
    {

        rend = GetComponent<SpriteRenderer>();
        Color tmpColor = rend.material.color;
        tmpColor.a = 0.0f;
        rend.material.color = tmpColor;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(FadeIn());
        }
    }

    IEnumerator FadeIn()
    {
        // Twenty steps 0.05 s apart set alpha to step times 0.05, so step 1 gives 0.05 and step 20
        // gives 1.0.
        for (int step = 1; step <= 20; step++)
        {
            Color col = rend.material.color;
            col.a = step * 0.05f;
            rend.material.color = col;
            yield return new WaitForSeconds(0.05f);
        }

    }


}
