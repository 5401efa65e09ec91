/*
 * Dissolves this sprite once a Player-tagged collider enters, lowering the material's _Fade value
 * by one unit per second, so from 1 it takes about a second.
 */
using UnityEngine;

public class DisolveOnTrigger : MonoBehaviour
{
    private Material material;
    private bool canDisolve;
    public float fade = 1f;
    private bool isDissolving;

    void Start()
    {
        material = GetComponent<SpriteRenderer>().material;
    }

    void Update()
    {
        // canDisolve is never cleared, so after fade reaches zero this block re-runs each frame
        // and keeps writing 0.
        if (canDisolve)
        {
            isDissolving = true;
        }


        if (isDissolving)
        {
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
            canDisolve = true;

    }


}
