/*
 * Lets the player ride this object: entering its trigger makes the player's body kinematic,
 * parents it here and turns on driving control and skate audio, and holding ControlVehicle
 * reverses all four.
 */
using UnityEngine;

public class ActivationDriveOnSkate : MonoBehaviour
{
    public Rigidbody2D playerRb;
    public SkateDrivingController skateContr;
    public GameObject skateAudio;
    void Start()
    {
        // Both references come from scene-wide searches, so whichever PlayerController and
        // SkateDrivingController FindObjectOfType returns are the ones used.
        playerRb = FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody2D>();
        skateContr = FindObjectOfType<SkateDrivingController>();
        skateContr.enabled = false;
    }

    void Update()
    {
        // Holding ControlVehicle while riding this skate gets the player off it.
        if (playerRb.transform.parent == transform && Input.GetButton("ControlVehicle"))
        {
            playerRb.isKinematic = false;
            skateContr.enabled = false;
            playerRb.transform.parent = null;
            skateAudio.SetActive(false);
        }
    }



    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag(("Player")))
        {
            playerRb.isKinematic = true;
            skateContr.enabled = true;
            collision.transform.parent = transform;
            skateAudio.SetActive(true);
        }
    }
}
