/*
 * A pickup: a Player-tagged collider entering adds collectableValue through the LevelManager found
 * at start, spawns the particle effect here and removes this object.
 */
using UnityEngine;

public class Collectables : MonoBehaviour
{
    private LevelManager gameLevelManager;
    public int collectableValue;
    public GameObject collectableParticleEffect;

    void Start()
    {
        gameLevelManager = FindObjectOfType<LevelManager>();

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.CompareTag("Player"))
        {
            gameLevelManager.AddCollectables(collectableValue);
            Instantiate(collectableParticleEffect, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
