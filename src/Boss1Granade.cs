/*
 * Waits three seconds after it spawns, then creates the explosion prefab at its own x and y with z
 * set to 0, and removes itself half a second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Boss1Granade : MonoBehaviour
{
    public GameObject explosion;
    AudioSource grenadeAudio;

    void Start()
    {
        StartCoroutine(Explode(3f));
    }

    IEnumerator Explode(float time)
    {
        yield return new WaitForSeconds(time);

        Destroy(gameObject, 0.5f);

        Instantiate(explosion, new Vector3(transform.position.x, transform.position.y, 0f), Quaternion.identity);
    }
}
