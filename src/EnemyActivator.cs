/*
 * Spins this object at 150 degrees per second and moves it along its own turning up axis, so it
 * travels in a circle. A Bullet hit shows the hidden enemy and hides this object.
 */
using UnityEngine;

public class EnemyActivator : MonoBehaviour
{
    public GameObject enemy;

    private float rotation;

    private float speed = 2f;

    void Start()
    {
        enemy.SetActive(false);
    }

    void Update()
    {
        if (rotation == 360)
        {
            rotation = 0f;
        }
        rotation = rotation + 150f * Time.deltaTime;

        gameObject.transform.rotation = Quaternion.Euler(0, 0, rotation);

        gameObject.transform.Translate(0f, speed * Time.deltaTime, 0f);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Bullet"))
        {
            enemy.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
