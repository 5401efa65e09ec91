/*
 * When the player lands on it, sets the Shake animation flag and, half a second later, spawns one
 * randomly chosen prefab at each of four points if the player is still on top; leaving clears the
 * flag and onTop.
 */
using UnityEngine;

public class ShackingPlatfrom : MonoBehaviour
{

    public Animator shaker;
    public float duration;
    public GameObject[] spawnees;
    public Transform spawnPos1;
    public Transform spawnPos2;
    public Transform spawnPos3;
    public Transform spawnPos4;

    int randomInt;

    bool onTop;
    void Start()
    {
        shaker = shaker.GetComponent<Animator>();

    }

    void Update()
    {
    }


    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.collider.CompareTag("Player"))
        {

            shaker.SetBool("Shake", true);
            onTop = true;
            InvokeRepeating("SpawnRandom", 0.5f, 0f);
        }
    }

    void OnCollisionExit2D(Collision2D col)
    {
        if (col.collider.CompareTag("Player"))
        {
            shaker.SetBool("Shake", false);
            onTop = false;

        }
    }

    void SpawnRandom()
    {

        if (onTop == true)
        {
            // Range with int bounds excludes the upper one, so the index runs 0 to Length minus 1,
            // and all four points get the same prefab.
            randomInt = UnityEngine.Random.Range(0, spawnees.Length);
            Instantiate(spawnees[randomInt], spawnPos1.position, spawnPos1.rotation);
            Instantiate(spawnees[randomInt], spawnPos2.position, spawnPos2.rotation);
            Instantiate(spawnees[randomInt], spawnPos3.position, spawnPos3.rotation);
            Instantiate(spawnees[randomInt], spawnPos4.position, spawnPos4.rotation);
        }
        else return;
    }
}
