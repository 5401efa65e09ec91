using UnityEngine;

public class EnemyController : MonoBehaviour
{
    public GameObject enemyDeadEffects;

    public void DeadEnemyEffects(EnemyController enemy)
    {
        Instantiate(enemyDeadEffects, enemy.transform.position, Quaternion.identity);
        Destroy(enemy.gameObject);
    }
}
