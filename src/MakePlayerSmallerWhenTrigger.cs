using UnityEngine;

/// <summary>
/// Once this object enters a "WallSliding" zone, its scale is set to scaleForJumpingWalls.
/// </summary>
public class MakePlayerSmallerWhenTrigger : MonoBehaviour
{
    public Vector3 originalScale;
    public Vector3 scaleForJumpingWalls;

    Vector3 temp;

    void Start()
    {
        // Holds the starting scale until a "WallSliding" zone replaces it.
        temp = transform.localScale;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("WallSliding"))
        {
            temp = scaleForJumpingWalls;

            transform.localScale = temp;
        }
    }
}
