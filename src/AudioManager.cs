using UnityEngine;

/// <summary>
/// Plays named sounds on its AudioSource. Other scripts reach it through instance.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager instance;

    [System.Serializable]
    public class Sound
    {
        public string name;
        public AudioClip clip;
    }

    public Sound[] sounds;

    AudioSource audioSource;

    void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(string name)
    {
        // A name that no sound holds plays nothing.
        foreach (Sound sound in sounds)
        {
            if (sound.name == name)
            {
                audioSource.PlayOneShot(sound.clip);
                return;
            }
        }
    }
}
