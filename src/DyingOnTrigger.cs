/*
 * On Player entry, starts the referenced HealthMaster's respawn coroutine, which moves the player
 * to the last checkpoint after its spawn delay.
 */
using UnityEngine;

public class DyingOnTrigger : MonoBehaviour
{
    public HealthMaster healthMaster;

    void Start()
    {
        this.healthMaster=this.healthMaster.GetComponent<HealthMaster>();
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            healthMaster.StartCoroutine(healthMaster.NewPosDeathPlayer());
        }        
    }

    void Update()
    {
        
    }
}
