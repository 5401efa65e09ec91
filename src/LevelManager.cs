using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public int collectables;

    public void AddCollectables(int value)
    {
        collectables += value;
    }
}
