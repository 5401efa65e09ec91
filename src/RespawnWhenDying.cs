/*
 * Damages the player on contact: each entry of a Player-tagged collider with a PlayerHealthManager
 * deals stats.damage, which is 150 by default.
 */
using UnityEngine;

public class RespawnWhenDying : MonoBehaviour
{
  
    public EnemyStats stats = new EnemyStats();
    public class EnemyStats
    {
       

        int _curHealth;

        /// <summary>
        /// Setter clamps to 0 through maxHealth: 130 becomes 100 and -5 becomes 0. The backing
        /// field is 0 until Init fills it.
        /// </summary>
        public int curHealth
        {
            get { return _curHealth; }
            set { _curHealth = Mathf.Clamp(value, 0, maxHealth); }
        }
        public int maxHealth = 100;
        public int damage = 150;

        public void Init()
        {
            curHealth = maxHealth;
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            PlayerHealthManager player = collision.GetComponent<PlayerHealthManager>();

            if (player != null)
            {
                player.DamagePlayer(stats.damage);
            }
        }
    }
   
}
