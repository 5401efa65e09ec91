/*
 * On Player entry turns the camera animator's MeteorFalling flag on, then off again
 * timeToWaitForStopAnim seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MeteorCameraShake : MonoBehaviour
{

    public Animator camAnimator;
    public float timeToWaitForStopAnim;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            camAnimator.SetBool("MeteorFalling", true);
            StartCoroutine(StopCamAnim());
        }
    }

    /// <summary>
    /// Each entry starts a separate timer; the first to finish clears the flag.
    /// </summary>
    IEnumerator StopCamAnim()
    {
        yield return new WaitForSeconds(timeToWaitForStopAnim);
        {
            camAnimator.SetBool("MeteorFalling", false);
        }
    }
}
