/*
 * Floats this object between two waypoints along its right axis with a sine bob of up to magnitude
 * units, mirroring its x scale on each turn; colliding objects are parented to it while touching
 * so they ride along.
 */
using UnityEngine;

public class SkateFloating : MonoBehaviour
{
    [SerializeField] private float moveSpeed = 5f;
    [SerializeField] private float frequency = 20f;
    [SerializeField] private float magnitude = 0.5f;

    public GameObject Waypoint1;
    public GameObject Waypoint2;

    /// <summary>
    /// Base path position; the bob is added on top of it each step, never into it.
    /// </summary>
    private Vector3 pos;
    private Vector3 localScale;
    private bool facingRight = true;
    void Start()
    {
        pos = transform.position;
        localScale = transform.localScale;

    }


    void FixedUpdate()
    {
        CheckWhereToFace();
        if (facingRight)
            MoveRight();
        else MoveLeft();
    }
    private void CheckWhereToFace()
    {
        // Turns right at or left of Waypoint1, left past Waypoint2, and keeps its way in between.
        if (pos.x <= Waypoint1.transform.position.x)
        {
            facingRight = true;
        }
        else if (pos.x > Waypoint2.transform.position.x)
        {
            facingRight = false;
        }
        if ((facingRight == true && localScale.x < 0f) || (facingRight == false && localScale.x > 0f))
        {
            localScale.x *= -1f;
            // Scale is written only when the facing flips.
            transform.localScale = localScale;
        }
    }
    void MoveRight()
    {
        // With a 0.02 s fixed step, moveSpeed 5 moves 0.1 units per step.
        pos += transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    void MoveLeft()
    {
        pos -= transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        collision.collider.transform.SetParent(this.transform);
    }
    private void OnCollisionExit2D(Collision2D collision)
    {
        collision.collider.transform.SetParent(null);
    }

}
