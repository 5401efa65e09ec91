/*
 * Handles player death and respawn through the static instance hm. KillPlayer stops the jump
 * animation, enables the camera's listener, flattens the player and starts NewPosDeathPlayer.
 * After spawnDelay, that coroutine restores the player's scale, moves it to GameMaster's
 * lastCheckpointPos, disables the listener, plays a clip and spawns an effect there that lasts two
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class HealthMaster : MonoBehaviour
{
    public static HealthMaster hm;
    public Transform playerPrefab;
    GameMaster gm;
    public float spawnDelay = 2f;
    public GameObject spawnPrefab;

    AudioSource audioSrc;
    public AudioClip audioClip;

    public GameObject player;
    public PlayerHealthManager playerHealth;

    public Animator playerAnim;

    public AudioListener camAudio;


    void Start()
    {
        // hm is set only when it is empty, by finding the HealthMaster-tagged object, so static
        // KillPlayer needs a Start here to have run first.
        if (hm == null)
        {
            hm = GameObject.FindGameObjectWithTag("HealthMaster").GetComponent<HealthMaster>();
        }

        gm = FindObjectOfType<GameMaster>().GetComponent<GameMaster>();

        audioSrc = GetComponent<AudioSource>();

        playerHealth = playerHealth.GetComponent<PlayerHealthManager>();

        camAudio = camAudio.GetComponent<AudioListener>();

        playerAnim = playerAnim.GetComponent<Animator>();
    }


    public IEnumerator NewPosDeathPlayer()
    {
        yield return new WaitForSeconds(spawnDelay);

        hm.player.transform.localScale = new Vector3 (1, 1, 1);

        player.transform.position = gm.lastCheckpointPos;

        hm.camAudio.enabled = false;

        audioSrc.PlayOneShot(audioClip);
        Destroy(Instantiate(spawnPrefab, gm.lastCheckpointPos, Quaternion.identity), 2f);
    }

    public static void KillPlayer(PlayerHealthManager playerHealth)
    {
        hm.playerAnim.SetBool("IsJumping", false);

        hm.camAudio.enabled = true;

        // A scale of (1,0,0) collapses the player to nothing until NewPosDeathPlayer sets (1,1,1)
        // again.
        hm.player.transform.localScale = new Vector3(1, 0, 0);
        hm.StartCoroutine(hm.NewPosDeathPlayer());
    }

    public static void KillEnemy(EnemyController enemy)
    {
        enemy.DeadEnemyEffects(enemy);
    }

}
