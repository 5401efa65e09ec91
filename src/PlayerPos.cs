/*
 * On start, finds the object tagged GameMaster and moves this object to its lastCheckpointPos.
 */
using UnityEngine;

public class PlayerPos : MonoBehaviour
{
    GameMaster gm;

    void Start()
    {
         gm = GameObject.FindGameObjectWithTag("GameMaster").GetComponent<GameMaster>();
         transform.position = gm.lastCheckpointPos;  
    }
    void Update()
    {
        
    }
}
