/*
 * Schedules this object's removal timeToDestroy seconds ahead, re-issued every frame.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    public float timeToDestroy = 0.3f;
    void Update()
    {
        Destroy(this.gameObject, timeToDestroy);
    }
}
