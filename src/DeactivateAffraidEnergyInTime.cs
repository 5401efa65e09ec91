/*
 * After a Player enters this trigger and timeToDeactivate seconds pass, it shows the default light
 * objects, including the eye, hides the afraid set and destroys this object. Given the same
 * references, it turns on and off exactly the objects that CharacterAffraidEnergy turns off and
 * on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DeactivateAffraidEnergyInTime : MonoBehaviour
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

    public float timeToDeactivate;

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            // Each Player entry during the wait starts another coroutine; the first one to finish
            // destroys the object, which also stops the coroutines still waiting.
            StartCoroutine(DeactivateAffraidEnergy());
        }
    }

    IEnumerator DeactivateAffraidEnergy()
    {
        // This wait is in scaled time, so a timeScale below 1, such as the 0.5 that
        // CharacterAffraidEnergy sets, stretches it in real time.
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
        defaultEye.SetActive(true);

        affraidEnergy.SetActive(false);
        affraidLightBody.SetActive(false);
        affraidRightArmOutstreched.SetActive(false);
        affraidLeftArmFolded.SetActive(false);
        affraidRightArmFolded.SetActive(false);
        affraidLeftLeg.SetActive(false);
        affraidRightLeg.SetActive(false);

        Destroy(this.gameObject);
    }
}
