/*
 * Moves this object around rotationCenter on a circle of rotationRadius, advancing angle by
 * angularSpeed radians per second.
 */
using UnityEngine;

public class CircularMovement : MonoBehaviour
{
    [SerializeField]
    private float rotationRadius = 2f, angularSpeed = 2f;

    [SerializeField]
    private Transform rotationCenter;

    private float posX,posY , angle;

    void Update()
    {
        posX = rotationCenter.position.x + Mathf.Cos(angle) * rotationRadius;
        posY = rotationCenter.position.y + Mathf.Sin(angle) * rotationRadius;

        transform.position = new Vector2(posX, posY);

        angle = angle + Time.deltaTime * angularSpeed;

        // Resetting to 0 instead of subtracting 2π drops the overshoot; for example, 6.30 becomes
        // 0 rather than about 0.017.
        if (angle >= 2f * Mathf.PI)
        {
            angle = 0f;
        }
    }
}
