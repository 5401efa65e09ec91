/*
 * After a Player enters this trigger and timeToDeactivate seconds pass, it restores the default
 * light objects, hides the angry set and destroys this object. This undoes the swap that
 * CharacterAngryEnergySystem makes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeactivateEnergyInTime : MonoBehaviour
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
    /// <summary>
    /// There is no eye field here, which matches the defaults that the angry swap turns off.
    /// </summary>
    public GameObject defaultLightEye;


    [Header("Angry Energy Variables")]
    public GameObject angryEnergy;
    public GameObject angryLightBody;
    public GameObject angryRightArmOutstreched;
    public GameObject angryLeftArmFolded;
    public GameObject angryRightArmFolded;
    public GameObject angryLeftLeg;
    public GameObject angryRightLeg;

    public float timeToDeactivate;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            // Repeat entries during the wait start more coroutines, but destroying the object in
            // the first one to finish also stops the rest.
            StartCoroutine(DeactivateAngryEnergy());
        }
    }

    IEnumerator DeactivateAngryEnergy()
    {
        yield return new WaitForSeconds(timeToDeactivate);

        defaultGeneralLight.SetActive(true);
        defaultBodyLight.SetActive(true);
        defaultHelmet.SetActive(true);
        defaultLightRightArmOutstreched.SetActive(true);
        defaultLightLeftArmFolded.SetActive(true);
        defaultLightRightArmFolded.SetActive(true);
        defaultRightLightLeg.SetActive(true);
        defaultLeftLightLeg.SetActive(true);
        defaultLightEye.SetActive(true);

        angryEnergy.SetActive(false);
        angryLightBody.SetActive(false);
        angryRightArmOutstreched.SetActive(false);
        angryLeftArmFolded.SetActive(false);
        angryRightArmFolded.SetActive(false);
        angryLeftLeg.SetActive(false);
        angryRightLeg.SetActive(false);

        // Destroying this object removes the trigger, so each placed instance restores the
        // defaults only once.
        Destroy(this.gameObject);
    }
}
