/*
 * Disables the referenced PlayerController when a Player-tagged object enters this trigger;
 * nothing here enables it again.
 */
using UnityEngine;

public class CharacterDeactivationOnTrigger : MonoBehaviour
{
    public PlayerController characterCont;

    void Start()
    {
        characterCont = characterCont.GetComponent<PlayerController>();    
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.gameObject.tag=="Player")
        {
            characterCont.enabled = false;
        }
    }
}
