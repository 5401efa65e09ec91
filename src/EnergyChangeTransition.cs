/*
 * Plays a one-time slow-motion effect on the first Player-tagged entry. It plays a sound, sets the
 * camera's Shooting flag and then runs a coroutine that slows time, clears the flag, restores
 * normal time and removes the object. alreadyChange blocks every later entry.
 */
using System.Collections;
using UnityEngine;

public class EnergyChangeTransition : MonoBehaviour
{
    AudioSource audSrc;
    public AudioClip changeEnergySound;

    public Animator camAnim;

    bool alreadyChange;

    private void Start()
    {
        audSrc = GetComponent<AudioSource>();
        camAnim = camAnim.GetComponent<Animator>();
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player") && !alreadyChange)
        {
            audSrc.PlayOneShot(changeEnergySound);

            camAnim.SetBool("Shooting", true);
            StartCoroutine(EnergyTransition());
            alreadyChange = true;
        }
    }

    IEnumerator EnergyTransition()
    {
        yield return new WaitForSeconds(0f);

        // First slow down time
        Time.timeScale = .2f;

       
        // Scales the physics step with the time scale: 0.02 × 0.2 = 0.004, so physics keeps the
        // same number of steps per second of game time.
        Time.fixedDeltaTime = .02f * Time.timeScale;
        // WaitForSeconds counts scaled time, so at scale 0.2 this wait lasts about 1.5 real
        // seconds. The 0.4 wait below lasts about 2.
        yield return new WaitForSeconds(0.3f);

        camAnim.SetBool("Shooting", false);

        Time.timeScale = .2f;

       
        Time.fixedDeltaTime = .02f * Time.timeScale;

        yield return new WaitForSeconds(0.4f);

        Time.timeScale = 1f;
        Time.fixedDeltaTime = .02f * Time.timeScale;

        // Both the scale and the physics step are back at 1 and 0.02 before the object is removed.
        Destroy(gameObject, 1.5f);
    }
}
