/*
 * Explosion object that removes itself one second after it spawns. A Player-tagged collider that
 * enters the trigger and has a PlayerHealthManager takes damage once for each entry.
 */
using UnityEngine;

public class Boss1ExplosionGrenade : MonoBehaviour
{
    public float radius = 3f;
    public int damage = 30;

    Vector2 center;
    PlayerHealthManager playerHealth;

    void Start()
    {
        FindObjectOfType<PlayerHealthManager>();

        Destroy(gameObject, 1f);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerHealthManager player = collision.GetComponent<PlayerHealthManager>();

            if (player != null)
            {
                player.DamagePlayer(damage);
            }
           
            Destroy(gameObject, 1f);

          
        }
    }

 
}
