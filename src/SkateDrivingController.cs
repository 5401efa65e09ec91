using UnityEngine;

/// <summary>
/// The skate the player rides: it floats between its waypoints like SkateFloating once
/// ActivationDriveOnSkate switches it on. Its own type keeps it apart from the other skates.
/// </summary>
public class SkateDrivingController : SkateFloating
{
}
