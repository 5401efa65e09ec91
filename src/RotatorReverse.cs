/*
 * Spins about z in the negative direction at 45 times rotationSpeed degrees per second.
 */
using UnityEngine;

public class RotatorReverse : MonoBehaviour
{
    public float rotationSpeed;
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, -45) * rotationSpeed * Time.deltaTime);
    }
}
