/*
 * The first time a Player enters this trigger, the character's default light objects, including
 * the eye, are swapped for the afraid set. Game speed is halved during the swap, then restored,
 * and this trigger object is destroyed. The afraid set is hidden at start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CharacterAffraidEnergy : MonoBehaviour
{
    [Header("Default Energy Variables")]
    public GameObject defaultGeneralLight;
    public GameObject defaultBodyLight;
    public GameObject defaultHelmet;
    public GameObject defaultLightRightArmOutstreched;
    public GameObject defaultLightLeftArmFolded;
    public GameObject defaultLightRightArmFolded;
    public GameObject defaultRightLightLeg;
    public GameObject defaultLeftLightLeg;
    public GameObject defaultLightEye;
    public GameObject defaultEye;


    [Header("Angry Energy Variables")]
    public GameObject affraidEnergy;
    public GameObject affraidLightBody;
    public GameObject affraidRightArmOutstreched;
    public GameObject affraidLeftArmFolded;
    public GameObject affraidRightArmFolded;
    public GameObject affraidLeftLeg;
    public GameObject affraidRightLeg;


    /// <summary>
    /// Stops a second transition if the Player enters again before this object is gone.
    /// </summary>
    private bool alreadyAct;

    void Start()
    {
        affraidEnergy.SetActive(false);
        affraidLightBody.SetActive(false);
        affraidRightArmOutstreched.SetActive(false);
        affraidLeftArmFolded.SetActive(false);
        affraidRightArmFolded.SetActive(false);
        affraidLeftLeg.SetActive(false);
        affraidRightLeg.SetActive(false);
        
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            if (!alreadyAct)
            {
                StartCoroutine(EnergyTransition());
            }
            alreadyAct = true;
            
        }

        
    }

    IEnumerator EnergyTransition()
    {
        // Even a zero-second wait suspends the coroutine, so the swap happens on a later frame and
        // not inside the trigger callback.
        yield return new WaitForSeconds(0f);

        Time.timeScale = 0.5f;
        // Scaling the physics step with timeScale keeps physics at the same rate per real second:
        // 0.02 × 0.5 = 0.01 game seconds, which is still 0.02 real seconds.
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        defaultGeneralLight.SetActive(false);
        defaultBodyLight.SetActive(false);
        defaultHelmet.SetActive(false);
        defaultLightRightArmOutstreched.SetActive(false);
        defaultLightLeftArmFolded.SetActive(false);
        defaultLightRightArmFolded.SetActive(false);
        defaultRightLightLeg.SetActive(false);
        defaultLeftLightLeg.SetActive(false);
        defaultLightEye.SetActive(false);
        defaultEye.SetActive(false);

        affraidEnergy.SetActive(true);
        affraidLightBody.SetActive(true);
        affraidRightArmOutstreched.SetActive(true);
        affraidLeftArmFolded.SetActive(true);
        affraidRightArmFolded.SetActive(true);
        affraidLeftLeg.SetActive(true);
        affraidRightLeg.SetActive(true);


        // WaitForSeconds counts scaled time, so at timeScale 0.5 this one second lasts two real
        // seconds.
        yield return new WaitForSeconds(1f);

        Time.timeScale = 1f;
        Time.fixedDeltaTime = 0.02f * Time.timeScale;

        // The object is removed 1.5 seconds later, and alreadyAct keeps re-entries during that
        // time from starting again.
        Destroy(this.gameObject, 1.5f);
    }
}
