using UnityEngine;

public class ActivationDriveOnSkate : MonoBehaviour
{
    public Rigidbody2D playerRb;
    public SkateDrivingController skateContr;
    public GameObject skateAudio;
    void Start()
    {
        playerRb = FindObjectOfType<PlayerController>().gameObject.GetComponent<Rigidbody2D>();
        skateContr = FindObjectOfType<SkateDrivingController>();
        skateContr.enabled = false;
    }

    void Update()
    {
        
    }



    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag(("Player")))
        {
            // A kinematic body and parenting make the player move with the skate rather than by
            // physics.
            playerRb.isKinematic = true;
            skateContr.enabled = true;
            collision.transform.parent = transform;
            skateAudio.SetActive(true);

            // This is read only on the entering frame, so holding ControlVehicle then reverts the
            // mount at once.
            if (Input.GetButton("ControlVehicle"))
            {
                playerRb.isKinematic = false;
                skateContr.enabled = false;
                collision.transform.parent = null;
                skateAudio.SetActive(false);
            }
        }
    }
}
