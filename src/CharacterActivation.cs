/*
 * At start, hides the player, freezes its physics, shrinks it to a tenth and plays a clip. After
 * timeForActivation seconds it shows the player with physics on, and one second later it restores
 * full scale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterActivation : MonoBehaviour
{
    public GameObject playerObject;
    public Rigidbody2D playerRigidbody;

    AudioSource audioS;
    public AudioClip audioC;

    public float timeForActivation;

    public GameObject saucer;

    void Start()
    {
        playerRigidbody = playerRigidbody.GetComponent<Rigidbody2D>();

        playerObject.SetActive(false);

        // While kinematic, the body ignores gravity and forces, so it cannot drift while it is
        // hidden.
        playerRigidbody.isKinematic = true;

        playerObject.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        
        StartCoroutine(PlayerActivation());

        audioS = GetComponent<AudioSource>();

        audioS.PlayOneShot(audioC);
    }

    public IEnumerator PlayerActivation()
    {
        yield return new WaitForSeconds(timeForActivation);

        playerObject.SetActive(true);

        playerRigidbody.isKinematic = false;

        yield return new WaitForSeconds(1f);

        playerObject.transform.localScale = new Vector3(1f, 1f, 1f);
    }
}
