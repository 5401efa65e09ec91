/*
 * Shows a happy set of light objects in place of the defaults only while a Player is inside this
 * trigger. Entering turns the defaults off and the happy set on, and leaving reverses this. The
 * happy set is hidden at start, so the first swap starts from the defaults.
 */
using UnityEngine;

public class CharacterHappyEnergySystem : MonoBehaviour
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


    void Start()
    {
        // Starting hidden matches the state that OnTriggerExit2D restores.
        happyEnergy.SetActive(false);
        happyLightBody.SetActive(false);
        happyRightArmOutstreched.SetActive(false);
        happyLeftArmFolded.SetActive(false);
        happyRightArmFolded.SetActive(false);
        happyLeftLeg.SetActive(false);
        happyRightLeg.SetActive(false);
    }

    /// <summary>
    /// Entry and exit are exact mirrors, so a new light object must be added to both handlers, and
    /// to Start if it belongs to the happy set.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if(collision.CompareTag("Player"))
        {
            defaultGeneralLight.SetActive(false);
            defaultBodyLight.SetActive(false);
            defaultHelmet.SetActive(false);
            defaultLightRightArmOutstreched.SetActive(false);
            defaultLightLeftArmFolded.SetActive(false);
            defaultLightRightArmFolded.SetActive(false);
            defaultRightLightLeg.SetActive(false);
            defaultLeftLightLeg.SetActive(false);
            defaultLightEye.SetActive(false);

            happyEnergy.SetActive(true);
            happyLightBody.SetActive(true);
            happyRightArmOutstreched.SetActive(true);
            happyLeftArmFolded.SetActive(true);
            happyRightArmFolded.SetActive(true);
            happyLeftLeg.SetActive(true);
            happyRightLeg.SetActive(true);
        }

        
    }
    /// <summary>
    /// Exit turns every default object on, whatever state it was in before. With several
    /// Player-tagged colliders, the first one to leave restores the defaults even if another is
    /// still inside.
    /// </summary>
    void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.CompareTag("Player"))
        {
            defaultGeneralLight.SetActive(true);
            defaultBodyLight.SetActive(true);
            defaultHelmet.SetActive(true);
            defaultLightRightArmOutstreched.SetActive(true);
            defaultLightLeftArmFolded.SetActive(true);
            defaultLightRightArmFolded.SetActive(true);
            defaultRightLightLeg.SetActive(true);
            defaultLeftLightLeg.SetActive(true);
            defaultLightEye.SetActive(true);

            happyEnergy.SetActive(false);
            happyLightBody.SetActive(false);
            happyRightArmOutstreched.SetActive(false);
            happyLeftArmFolded.SetActive(false);
            happyRightArmFolded.SetActive(false);
            happyLeftLeg.SetActive(false);
            happyRightLeg.SetActive(false);
        }


    }
}
