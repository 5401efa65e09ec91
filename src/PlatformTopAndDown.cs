using UnityEngine;

public class PlatformTopAndDown : MonoBehaviour
{
    private PlatformEffector2D effector2D;
    private float verticalInput;
    // Start is called before the first frame update
    void Start()
    {
        effector2D = GetComponent<PlatformEffector2D>();

    }

    // Update is called once per frame
    void Update()
    {
        verticalInput = Input.GetAxisRaw("Vertical");
        // True for zero and for upward input. Only downward input flips the effector, which lets
        // the player drop through.
        if (verticalInput == Mathf.Abs(verticalInput))
        {
            effector2D.rotationalOffset = 0;
        } else
        {
            // Turned by 180, the one-way side faces up, so a player standing on top falls through.
            effector2D.rotationalOffset = 180;
        }
    }
}
