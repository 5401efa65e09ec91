using UnityEngine;

/// <summary>
/// Once enabled, moves this object from where it stands to pointB and keeps it there.
/// </summary>
public class MoveObjectFromPointAtoBOneWay : MonoBehaviour
{
    public Transform pointB;
    public float speed;

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, pointB.position, speed * Time.deltaTime);
    }
}
