/*
 * Moves the boss on a zigzag path and throws grenades. Each physics step sets the velocity from
 * dirX and dirY. Each frame, three circle checks against groundLayer decide the direction: a side
 * hit mirrors the body and reverses the horizontal direction, and a roof or ground hit sets the
 * vertical sign. Starting three seconds after start, a grenade prefab spawns at granadePos every
 * three seconds.
 */
using UnityEngine;

public class Boss1Controller : MonoBehaviour
{
    public float speed = 250f;

    bool facingRight = true;
    public float circleRadius;

    public float dirX = 1f;
    public float dirY = .25f;

    Rigidbody2D EnemyRB;

    public GameObject rightCheck;
    public GameObject roofCheck;
    public GameObject groundCheck;

    public LayerMask groundLayer;

    bool groundTouch;
    bool roofTouch;
    bool righttouch;

    public GameObject granade;
    public Transform granadePos;


    void Start()
    {
        EnemyRB = GetComponent<Rigidbody2D>();

        // First throw after 3 seconds, then one every 3 seconds until the component is disabled or
        // destroyed.
        InvokeRepeating("ThrowGrenade", 3, 3);

    }
    private void Update()
    {
        HitDetection();
    }
    private void FixedUpdate()
    {
        // Time.deltaTime inside FixedUpdate is the fixed step, so speed 250, dirX 1, dirY 0.25 and
        // a 0.02 step give a velocity of (5, 1.25).
        EnemyRB.velocity = new Vector2(dirX, dirY) * speed * Time.deltaTime;
    }

    void HitDetection()
    {
        righttouch = Physics2D.OverlapCircle(rightCheck.transform.position, circleRadius, groundLayer);
        roofTouch = Physics2D.OverlapCircle(roofCheck.transform.position, circleRadius, groundLayer);
        groundTouch = Physics2D.OverlapCircle(groundCheck.transform.position, circleRadius, groundLayer);

        HitLogic();
    }
    void HitLogic()
    {
        // Both branches call Flip, so any side contact flips the boss whichever way it faces.
        if (righttouch && facingRight == true)
        {
            Flip();
        }
        else if (righttouch && facingRight == false)
        {
            Flip();
        }

        // The roof check is tested first, so when roof and ground both touch, the boss heads down.
        if (roofTouch)
        {
            dirY = -.25f;
        }
        else if (groundTouch)
        {
            dirY = .25f;
        }
    }

    void Flip()
    {
        facingRight = !facingRight;

        transform.Rotate(new Vector3(0, 180, 0));

        dirX = -dirX;
    }

    private void OnDrawGizmosSelected()
    {
        Gizmos.color = Color.blue;

        Gizmos.DrawWireSphere(rightCheck.transform.position, circleRadius);
        Gizmos.DrawWireSphere(roofCheck.transform.position, circleRadius);
        Gizmos.DrawWireSphere(groundCheck.transform.position, circleRadius);
    }

    void ThrowGrenade()
    {
        Instantiate(granade, granadePos.position, Quaternion.identity);
    }

}
