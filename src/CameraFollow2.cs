/*
 * Eases the camera toward the Player-tagged transform on each physics step, with x and y handled
 * separately, and can clamp it inside a box. While no player is known, it searches for one at most
 * every half second.
 */
using UnityEngine;

public class CameraFollow2 : MonoBehaviour
{

    private Vector2 velocity;

    public float smoothTimeY;
    public float smoothTimeX;

    [SerializeField]
    private Transform player;

    public bool bounds;
    public Vector3 minCameraPos;
    public Vector3 maxCameraPos;

    private float nextTimeToSearch;

    
    void Start()
    {

    }

    void FixedUpdate()
    {
        if(player == null)
        {
            FindPlayer();
            return;
        }
        
        // SmoothDamp stores each axis's current speed in velocity between calls, so velocity has
        // to stay a field and not become a local.
        float posX = Mathf.SmoothDamp(transform.position.x, player.transform.position.x, ref velocity.x, smoothTimeX);
        float posY = Mathf.SmoothDamp(transform.position.y, player.transform.position.y, ref velocity.y, smoothTimeY);

        transform.position = new Vector3(posX, posY, transform.position.z);

        if (bounds)
        {
            // z is clamped too, so minCameraPos.z and maxCameraPos.z must bracket the camera's
            // depth, or the camera gets moved in depth.
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, minCameraPos.x, maxCameraPos.x), Mathf.Clamp(transform.position.y, minCameraPos.y, maxCameraPos.y), Mathf.Clamp(transform.position.z, minCameraPos.z, maxCameraPos.z));
        }
    }

    void FindPlayer()
    {
        if (nextTimeToSearch <= Time.time)
        {
            GameObject searchResult = GameObject.FindGameObjectWithTag("Player");
            if (searchResult != null)
            {
                player = searchResult.transform;
            }
            nextTimeToSearch = Time.time + 0.5f;
        }
    }
}
