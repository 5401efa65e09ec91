/*
 * Toggles light1 on and off, first after minWaitTime seconds and then every maxWaitTime seconds,
 * as InvokeRepeating's delay and rate.
 */
using UnityEngine;

public class Flickering : MonoBehaviour
{
    public GameObject light1;
    public float minWaitTime;
    public float maxWaitTime;


    void Start()
    {
        InvokeRepeating("Flicker", minWaitTime, maxWaitTime);
    }

    void Flicker()
    {
        if (light1.activeSelf == true)
        {
            light1.SetActive(false);
        }
        else
        {
            light1.SetActive(true);
        }
    }

}
