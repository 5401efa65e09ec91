/*
 * Swaps the player's light parts back from the happy set to the default set. Each Player-tagged
 * entry starts its own coroutine. After timeToDeactive seconds of scaled time, that coroutine
 * turns every default part on and every happy part off. Repeated entries repeat the same switch
 * after the delay. Every referenced object must be assigned, or the switch stops at the first
 * missing one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeactivateHappyEnergyOnTrigger : MonoBehaviour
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


    [Header("Happy Energy Variables")]
    public GameObject happyEnergy;
    public GameObject happyLightBody;
    public GameObject happyRightArmOutstreched;
    public GameObject happyLeftArmFolded;
    public GameObject happyRightArmFolded;
    public GameObject happyLeftLeg;
    public GameObject happyRightLeg;

    /// <summary>
    /// Delay in seconds of scaled time between the player entering and the light swap.
    /// </summary>
    public float timeToDeactive;

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            StartCoroutine(DeactivateHappyEnergy());
            
        }
    }
    IEnumerator DeactivateHappyEnergy()
    {
        yield return new WaitForSeconds(timeToDeactive);

        // Default parts are switched on first, then the happy parts are switched off, all within
        // the same frame.
        defaultGeneralLight.SetActive(true);
        defaultBodyLight.SetActive(true);
        defaultHelmet.SetActive(true);
        defaultLightRightArmOutstreched.SetActive(true);
        defaultLightLeftArmFolded.SetActive(true);
        defaultLightRightArmFolded.SetActive(true);
        defaultRightLightLeg.SetActive(true);
        defaultLeftLightLeg.SetActive(true);
        defaultLightEye.SetActive(true);

        // Switching these off after the default set means no frame shows neither set.
        happyEnergy.SetActive(false);
        happyLightBody.SetActive(false);
        happyRightArmOutstreched.SetActive(false);
        happyLeftArmFolded.SetActive(false);
        happyRightArmFolded.SetActive(false);
        happyLeftLeg.SetActive(false);
        happyRightLeg.SetActive(false);
    }
   
}
