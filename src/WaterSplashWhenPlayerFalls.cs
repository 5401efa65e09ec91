/*
 * Plays a splash sound and spawns a splash effect whenever a collider tagged Player, StepTrigger
 * or Bullet enters; each spawned effect is removed after 1.5 seconds.
 */
using UnityEngine;

public class WaterSplashWhenPlayerFalls : MonoBehaviour
{
    public GameObject waterSplashParticleEffect;
    AudioSource audioWater;
    public AudioClip waterSplashClip;
    // Start is called before the first frame update
    void Start()
    {
        audioWater = GetComponent<AudioSource>();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            audioWater.PlayOneShot(waterSplashClip);
            // The effect spawns at this object's position and rotation, not at the entering
            // collider.
            Destroy(Instantiate(waterSplashParticleEffect, transform.position, transform.rotation), 1.5f);
        }
        if (other.CompareTag("StepTrigger"))
        {
            audioWater.PlayOneShot(waterSplashClip);
            Destroy(Instantiate(waterSplashParticleEffect, transform.position, transform.rotation), 1.5f);
        }
        if (other.CompareTag("Bullet"))
        {
            audioWater.PlayOneShot(waterSplashClip);
            Destroy(Instantiate(waterSplashParticleEffect, transform.position, transform.rotation), 1.5f);
        }
    }
}
