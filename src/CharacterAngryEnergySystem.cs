/*
 * Whenever a Player enters this trigger, the character's default light objects are replaced with
 * an angry set. The angry set is hidden at start, and nothing here switches back.
 */
using UnityEngine;

public class CharacterAngryEnergySystem : MonoBehaviour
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


    [Header("Angry Energy Variables")]
    public GameObject angryEnergy;
    public GameObject angryLightBody;
    public GameObject angryRightArmOutstreched;
    public GameObject angryLeftArmFolded;
    public GameObject angryRightArmFolded;
    public GameObject angryLeftLeg;
    public GameObject angryRightLeg;


    void Start()
    {
        // With the angry set hidden, the character begins with only the defaults visible, as long
        // as those start active in the scene.
        angryEnergy.SetActive(false);
        angryLightBody.SetActive(false);
        angryRightArmOutstreched.SetActive(false);
        angryLeftArmFolded.SetActive(false);
        angryRightArmFolded.SetActive(false);
        angryLeftLeg.SetActive(false);
        angryRightLeg.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // There is no exit handler, so leaving the trigger keeps the angry set shown, and
        // re-entering repeats a swap that changes nothing.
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

            angryEnergy.SetActive(true);
            angryLightBody.SetActive(true);
            angryRightArmOutstreched.SetActive(true);
            angryLeftArmFolded.SetActive(true);
            angryRightArmFolded.SetActive(true);
            angryLeftLeg.SetActive(true);
            angryRightLeg.SetActive(true);
        }    
    }
}
