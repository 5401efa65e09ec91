// Stand-in for the Unity engine: pictures, animation and sound, with no renderer and no audio
// device. They keep the state the scripts set, and AudioSource records the clips it played.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Color color = Color.white;

        public void SetFloat(string property, float value) => floats[property] = value;
        public float GetFloat(string property) => floats.TryGetValue(property, out float v) ? v : 0f;

        internal Material Copy()
        {
            Material m = new Material { color = color };
            foreach (var f in floats) m.floats[f.Key] = f.Value;
            return m;
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        public Material material { get; private set; } = new Material();

        internal override Component CloneFor(GameObject owner)
        {
            SpriteRenderer r = (SpriteRenderer)base.CloneFor(owner);
            r.material = material.Copy();
            return r;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>The Camera on the first active object tagged MainCamera.</summary>
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Gizmos
    {
        public static Color color;
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        Dictionary<string, float> floats = new Dictionary<string, float>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
        public void SetFloat(string name, float value) => floats[name] = value;
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
        public void SetTrigger(string name) => bools[name] = true;

        internal override Component CloneFor(GameObject owner)
        {
            Animator a = (Animator)base.CloneFor(owner);
            a.bools = new Dictionary<string, bool>(bools);
            a.floats = new Dictionary<string, float>(floats);
            return a;
        }
    }

    public class AudioClip : Object
    {
        public float length { get; }

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public class AudioSource : Behaviour
    {
        double playingUntil;

        public AudioClip clip;
        public bool playOnAwake = true;

        /// <summary>Every clip this source started, in order.</summary>
        public List<AudioClip> played { get; private set; } = new List<AudioClip>();

        public bool isPlaying => enabled && gameObject.activeInHierarchy && Time.realNow < playingUntil;

        public void Play() => PlayOneShot(clip);

        public void PlayOneShot(AudioClip audioClip)
        {
            if (audioClip != null)
            {
                played.Add(audioClip);
                playingUntil = System.Math.Max(playingUntil, Time.realNow + audioClip.length);
            }
        }

        public void Stop() => playingUntil = 0;

        internal override void OnEnabled()
        {
            if (playOnAwake)
            {
                Play();
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            AudioSource a = (AudioSource)base.CloneFor(owner);
            a.played = new List<AudioClip>();
            return a;
        }
    }

    public class AudioListener : Behaviour
    {
    }
}
