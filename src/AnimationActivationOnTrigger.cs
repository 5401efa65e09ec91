/*
 * When a collider tagged Corp enters, sets the Dead animation flag, stops the SkateFloating
 * movement and removes disableObj one second later.
 */
using UnityEngine;

public class AnimationActivationOnTrigger : MonoBehaviour
{

    public Animator animtr;
    public SkateFloating disableScript;
    public GameObject disableObj;
    void Start()
    {
        // Re-fetches each component from the GameObject of the assigned reference.
        animtr = animtr.GetComponent<Animator>();
        disableScript = disableScript.GetComponent<SkateFloating>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Corp"))
        {
            animtr.SetBool("Dead", true);
            disableScript.enabled = false;
            Destroy(disableObj, 1f);
        }

    }
}
