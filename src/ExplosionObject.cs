/*
 * At start, gives this rigidbody one push in a randomized direction near forceDirection, plus a
 * random spin.
 */
using UnityEngine;

public class ExplosionObject : MonoBehaviour
{
    public Vector2 forceDirection;
    public float torque;

    Rigidbody2D rb;
    void Start()
    {
        // Integer arguments select the int overload, so the spin is a whole number from -100 to
        // 399.
        float randomForce = Random.Range(-100, 400);

        float forceX= Random.Range(forceDirection.x - 50f, forceDirection.x + 100f);
        float forceY= Random.Range(forceDirection.y - 50f, forceDirection.y + 100f);

        this.forceDirection.x = forceX;
        this.forceDirection.y = forceY;

        rb = GetComponent<Rigidbody2D>();

        rb.AddForce(forceDirection);
        rb.AddTorque(randomForce);
    }
}
