/*
 * Breaks a wall after a set number of bullet hits. The last hit plays a sound, starts a shader
 * dissolve driven from Update, switches the wall's lights off two seconds later and schedules the
 * wall's removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GreenWallExplosion : MonoBehaviour
{
    private Material material;
    private bool canDisolve = false;
    private bool isDissolving = false;
    /// <summary>
    /// Value written to the material's _Fade property; it drops by one per second, so the dissolve
    /// from 1 to 0 takes about one second.
    /// </summary>
    private float fade = 1f;
    public float timeToDestroy;
    public int shotsToExplosion = 2;
    public int currShots = 0;
    public AudioClip greenWallExplosion;
    private AudioSource audioSource;
    public GameObject[] lights;
    // Start is called before the first frame update
    void Start()
    {
        material = GetComponent<SpriteRenderer>().material;
        audioSource = GetComponent<AudioSource>();
        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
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
    void OnCollisionEnter2D(Collision2D _ColliderInfo)
    {
        if (_ColliderInfo.gameObject.tag == "Bullet")
        {
            currShots++;
            // Equality means only the hit that reaches the count triggers the explosion; later
            // hits just keep counting.
            if (currShots == shotsToExplosion)
            {
                canDisolve = true;
                audioSource.PlayOneShot(greenWallExplosion);
                StartCoroutine(LightsOff());
                // Destruction is scheduled timeToDestroy seconds from now, but not before LightsOff
                // has turned the lights off.
                Destroy(gameObject, Mathf.Max(timeToDestroy, 2f));
            }
        }
        
    }
    IEnumerator LightsOff()
    {
        yield return new WaitForSeconds(2f);
        for (int i = 0; i < lights.Length; i++)
        {
            lights[i].SetActive(false);
        }
    }

}
