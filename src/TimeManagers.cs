using UnityEngine;

/// <summary>
/// Slows or speeds up time, then eases it back to normal over slowdownLength real seconds.
/// </summary>
public class TimeManagers : MonoBehaviour
{
    public float slowdownFactor = 0.05f;
    public float speedupFactor = 2f;
    public float slowdownLength = 2f;

    public bool slowed;
    public bool speeded;

    void Update()
    {
        if (slowed || speeded)
        {
            // Unscaled time, so the way back takes the same real time whatever the factor.
            float factor = slowed ? slowdownFactor : speedupFactor;
            SetTimeScale(Mathf.MoveTowards(Time.timeScale, 1f, Mathf.Abs(1f - factor) / slowdownLength * Time.unscaledDeltaTime));

            if (Time.timeScale == 1f)
            {
                slowed = false;
                speeded = false;
            }
        }
    }

    public void DoSlowMotion()
    {
        SetTimeScale(slowdownFactor);
    }

    public void DoSpeedmotion()
    {
        SetTimeScale(speedupFactor);
    }

    void SetTimeScale(float scale)
    {
        Time.timeScale = scale;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;
    }
}
