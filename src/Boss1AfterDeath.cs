/*
 * Runs once at start: it tells the section activator the boss is dead and removes that component
 * 0.1 seconds later. It then shows the skate section, hides the boss limit colliders and sets the
 * death animation flag.
 */
using UnityEngine;

public class Boss1AfterDeath : MonoBehaviour
{
    public Boss1SectionActivation sectionAct;
    public GameObject skateSection;
    public GameObject bossLimitsColliders;

    public Animator bossAnim;
    void Start()
    {
        sectionAct = sectionAct.GetComponent<Boss1SectionActivation>();
        sectionAct.afterBossDead();
        Destroy(sectionAct, 0.1f);
        skateSection.SetActive(true);
        bossLimitsColliders.SetActive(false);

        bossAnim.SetBool("isDead", true);
    }

    void Update()
    {
        
    }
}
