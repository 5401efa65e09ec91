/*
 * Moves a platform back and forth between two waypoints while it bobs on a sine wave, and carries
 * whatever touches it. Trigger contacts set the move flag, which FixedUpdate reads to pick a
 * direction and step the base position. Collisions parent riders to the platform so they move with
 * it.
 */
using UnityEngine;

public class BoatPlatform : MonoBehaviour
{
    public GameObject Waypoint1;
    public GameObject Waypoint2;
    [SerializeField]
    private float moveSpeed = 5f;
    [SerializeField]
    private float frequency = 20f;
    [SerializeField]
    private float magnitude = 0.5f;
    /// <summary>
    /// Base position without the bob; the wave is added on top each step, so the offset never
    /// accumulates.
    /// </summary>
    private Vector3 pos;
    private Vector3 localScale;
    private bool facingRight = true;
    private bool move = false;
    // Start is called before the first frame update
    void Start()
    {
        pos = transform.position;
        localScale = transform.localScale;
    }
    private void FixedUpdate()
    {
        if (move == true)
        {
            // While moving, the speed is set to 1 unit per second on every step, whatever the
            // Inspector value is.
            moveSpeed = 1;
            CheckWhereToFace();
            if (facingRight == true)
            {
                MoveRight();
            }
            else
            {
                MoveLeft();
            }
        }
        else if (move == false)
        {
            moveSpeed = 0;
        }
    }
    void CheckWhereToFace()
    {
        // Between the waypoints neither branch fires, so the platform keeps its last direction
        // until it passes one of them.
        if (pos.x <= Waypoint1.transform.position.x)
        {
            facingRight = true;
        }
        else if (pos.x > Waypoint2.transform.position.x)
        {
            facingRight = false;
        }

        if (((facingRight == true) && (localScale.x < 0)) || ((facingRight == false) && (localScale.x > 0)))
            localScale.x *= -1;

        transform.localScale = localScale;
    }
    void MoveRight()
    {
        pos += transform.right * Time.deltaTime * moveSpeed;
        // With frequency 20 and magnitude 0.5, the platform rises and falls 0.5 units around pos
        // about three times a second.
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }
    void MoveLeft()
    {
        pos -= transform.right * Time.deltaTime * moveSpeed;
        transform.position = pos + transform.up * Mathf.Sin(Time.time * frequency) * magnitude;
    }
    private void OnCollisionEnter2D(Collision2D collision)
    {
        // Parenting the touching object makes it ride along as the platform moves.
        collision.collider.transform.SetParent(transform);
    }

    private void OnCollisionExit2D(Collision2D collision)
    {
        collision.collider.transform.SetParent(null);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            move = true;
        }

        if (collision.CompareTag("StopPlatform"))
        {
            move = false;
            moveSpeed = 0;
        }
    }

    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            move = false;
            moveSpeed = 0;
        }
    }
}
