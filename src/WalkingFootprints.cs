/*
 * Trigger tags set two flags that choose the surface: StepTrigger means blue prints and Slippery
 * Effector means yellow. Update runs a timer that calls footPrintActivation each time more than
 * 0.05 seconds have built up. That call spawns the matching print at footPrintPosition.
 */
using UnityEngine;

public class WalkingFootprints : MonoBehaviour
{
    public GameObject footPrintBlue;
    public GameObject footPrintYellow;
    public GameObject footPrintPosition;
    bool isStepping;
    bool steppingYellow;

    public float timeToChangeFootprint;
    public float totalTime;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("StepTrigger"))
        {
           
            isStepping = true;
            steppingYellow = false;
        }

        if (collision.CompareTag("Slippery Effector"))
        {
            isStepping = false;

            steppingYellow = true;
        }
    }
    /// <summary>
    /// Exiting either tag clears both flags, so leaving one zone while still inside the other stops
    /// prints until the next entry.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("StepTrigger"))
        {

            isStepping = false;

            steppingYellow = false;
        }
        if (collision.CompareTag("Slippery Effector"))
        {

            steppingYellow = false;
            isStepping = false;
        }
    }


    public void footPrintActivation()
    {
        // Entries always set the flags to opposite values, so at most one print spawns per tick.
        // With both flags false, none spawns.
        if (isStepping && !steppingYellow)
        {
            Instantiate(footPrintBlue, footPrintPosition.transform.position, Quaternion.identity);
           
        }
        if (steppingYellow && !isStepping)
        {
            Instantiate(footPrintYellow, footPrintPosition.transform.position, Quaternion.identity);
           
        }
    }

    private void Update()
    {
        // The timer is reset to 0 rather than reduced by 0.05, so leftover time is dropped. At 60
        // frames per second it passes 0.05 on the third or fourth frame.
        totalTime += Time.deltaTime;

        if (totalTime > 0.05f)
        {
            footPrintActivation();
            totalTime = 0;
        }
    }


}
