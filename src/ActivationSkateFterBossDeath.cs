/*
 * Keeps skateSection hidden until the Boss1Controller found at start is destroyed, checking every
 * frame.
 */
using UnityEngine;

public class ActivationSkateFterBossDeath : MonoBehaviour
{
    public Boss1Controller boss;
    public GameObject skateSection;

    void Start()
    {
        skateSection.SetActive(false);
        boss = FindObjectOfType<Boss1Controller>();
    }

    void Update()
    {
        // Unity's null comparison also holds for a destroyed object, or when no boss was found.
        if (boss == null)
        {
            skateSection.SetActive(true);
        }
    }
}
