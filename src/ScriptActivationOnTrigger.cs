/*
 * Keeps objToActivate's MoveObjectFromPointAtoBOneWay disabled until a collider tagged
 * triggerObject enters, then enables it.
 */
using UnityEngine;

public class ScriptActivationOnTrigger : MonoBehaviour
{
    public string triggerObject;
    public GameObject objToActivate;
    public MoveObjectFromPointAtoBOneWay obj;

    void Start()
    {
        // Overwrites any inspector value of obj.
        obj = objToActivate.GetComponent<MoveObjectFromPointAtoBOneWay>();
        obj.enabled = false;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(triggerObject))
            obj.enabled = true;
    }
}
