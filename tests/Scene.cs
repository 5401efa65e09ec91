using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Builds objects as a level holds them, on the engine stand-in, from a clean engine.</summary>
public abstract class Scene
{
    protected const int GroundLayer = 8, LadderLayer = 9;

    protected Scene()
    {
        Engine.Reset();
    }

    protected static GameObject Obj(string name, float x = 0, float y = 0, string tag = "Untagged", GameObject parent = null)
    {
        GameObject o = new GameObject(name) { tag = tag };
        o.transform.parent = parent?.transform;
        o.transform.position = new Vector3(x, y);
        return o;
    }

    /// <summary>An object with a box; a Rigidbody2D too when body is set.</summary>
    protected static GameObject Box(string name, float x, float y, string tag = "Untagged", bool trigger = false, float w = 1, float h = 1, bool body = false)
    {
        GameObject o = Obj(name, x, y, tag);
        BoxCollider2D box = o.AddComponent<BoxCollider2D>();
        box.isTrigger = trigger;
        box.size = new Vector2(w, h);
        if (body)
        {
            o.AddComponent<Rigidbody2D>();
        }
        return o;
    }

    protected static GameObject Zone(string tag, float x, float y, float w = 1, float h = 1) => Box(tag, x, y, tag, true, w, h);

    protected static GameObject Prefab(string name)
    {
        GameObject p = new GameObject(name);
        p.SetActive(false);
        return p;
    }

    protected static int Count(string prefab) => Engine.Objects.Count(o => o.name == prefab + "(Clone)");

    protected static AudioClip Clip(string name) => new AudioClip(name, 0.5f);

    protected static T Source<T>(GameObject o, AudioClip clip = null) where T : Component, new()
    {
        o.AddComponent<AudioSource>().clip = clip;
        return o.AddComponent<T>();
    }

    protected static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);

    protected static T Get<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
}
