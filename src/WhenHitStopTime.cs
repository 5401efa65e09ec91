using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Sets Time.timeScale to a low value and then ramps it back up to 1 each frame.
/// </summary>
public class WhenHitStopTime : MonoBehaviour
{
    float speed;
    bool restoreTime;
    IEnumerator waitRoutine;

    void Start()
    {
        restoreTime = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (restoreTime)
        {
            if (Time.timeScale < 1f)
            {
                // Grows by deltaTime * speed. deltaTime itself is scaled, so the ramp speeds up as
                // timeScale rises. At timeScale 0, deltaTime is 0, so the ramp starts in real time.
                Time.timeScale += (Time.timeScale > 0f ? Time.deltaTime : Time.unscaledDeltaTime) * speed;
            }
            else
            {
                // Clamps the overshoot from the last step so time ends at exactly 1.
                Time.timeScale = 1f;
                restoreTime = false;
            }
        }
    }

    public void StopTime(float changeTime, int restoreSpeed, float delay)
    {
        speed = restoreSpeed;

        if (delay > 0f)
        {
            // Stops the earlier hit's wait, so it cannot start the ramp during this delay.
            if (waitRoutine != null)
            {
                StopCoroutine(waitRoutine);
            }
            waitRoutine = StartTimeAgain(delay);
            StartCoroutine(waitRoutine);
        }
        else
        {
            restoreTime = true;
        }
        Time.timeScale = changeTime;
    }
    IEnumerator StartTimeAgain(float amt)
    {
        // The ramp starts only after the delay, in real time.
        yield return new WaitForSecondsRealtime(amt);
        restoreTime = true;
    }
}
