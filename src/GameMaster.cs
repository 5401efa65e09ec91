using UnityEngine;

/// <summary>
/// Holds the position of the last checkpoint, where the player respawns.
/// </summary>
public class GameMaster : MonoBehaviour
{
    public Vector2 lastCheckpointPos;
}
