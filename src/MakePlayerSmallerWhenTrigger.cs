/*
 * When a WallSliding-tagged trigger is entered, sets the local scale to scaleForJumpingWalls.
 * Nothing in this component sets originalScale back.
 */
using UnityEngine;

public class MakePlayerSmallerWhenTrigger : MonoBehaviour
{
    public Vector3 originalScale;
    public Vector3 scaleForJumpingWalls;

    Vector3 scale;

    void Start()
    {
        scale = transform.localScale;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("WallSliding"))
        {
            scale = scaleForJumpingWalls;

            transform.localScale = scale;
        }
    }
}
