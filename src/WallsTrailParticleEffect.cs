/*
 * Spawns wall trail puffs while two flags are both on: isActive, which holds while inside a
 * StepTrigger, and isEnable, which is set once a WallSliding trigger is entered. The timer counts
 * down and spawns only while both flags are on.
 */
using UnityEngine;

public class WallsTrailParticleEffect : MonoBehaviour
{
    public GameObject wallsTrailEffect;
    public GameObject wallsTrailEffectPosition;

    public float startTimeBtwTrail = 1f;
    public float timeBtwTrail = 1f;

    bool isActive;
    bool isEnable;
    private void Update()
    {
        if (isActive && isEnable)
        {
            // The timer starts at 1, so the first puff comes about one second after both flags are
            // on.
            if ( timeBtwTrail <= 0)
            {
                Instantiate(wallsTrailEffect, wallsTrailEffectPosition.transform.position, Quaternion.identity);
                timeBtwTrail = startTimeBtwTrail;
            }
            else
            {
                timeBtwTrail -= Time.deltaTime;
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
       if (collision.CompareTag("StepTrigger"))
        {
            Debug.Log("collision with wall");
            isActive = true;
        }

        // Nothing in this component clears isEnable again.
        if (collision.CompareTag("WallSliding"))
        {
            isEnable = true;
           
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("StepTrigger"))
        {
            Debug.Log(" No collision with wall");
            isActive = false;
        }
    }
}
