using UnityEngine;

/// <summary>
/// Closes the boss arena when the player enters: the arena walls and the boss music appear.
/// </summary>
public class Boss1SectionActivation : MonoBehaviour
{
    public GameObject bossLimitsColliders;
    public GameObject bossMusic;

    void Start()
    {
        bossLimitsColliders.SetActive(false);
        bossMusic.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            bossLimitsColliders.SetActive(true);
            bossMusic.SetActive(true);
        }
    }

    public void afterBossDead()
    {
        bossMusic.SetActive(false);
    }
}
