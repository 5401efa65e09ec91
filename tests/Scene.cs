/*
 * Builds test scenes from code: ground, trigger zones, tagged bodies, inactive prefabs and a fully
 * wired player. Each test class derives from Scene, whose constructor resets the engine, so every
 * test starts with no objects. Tests run one at a time because the engine and Input are static and
 * shared. Prefab returns an inactive template, and Count finds its copies by the "(Clone)" name
 * suffix. Press and Set change input and private fields between engine runs.
 */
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
        // The parent is set before the position, so x and y are world coordinates even for child
        // objects.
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

    /// <summary>A tagged body that gravity leaves alone, moved by the test.</summary>
    protected static GameObject Body(string tag, float x = 0, float y = 0)
    {
        GameObject o = Box(tag, x, y, tag, body: true);
        // Only this object's scale is changed, so global gravity still applies to other bodies.
        o.GetComponent<Rigidbody2D>().gravityScale = 0;
        return o;
    }

    protected static GameObject Zone(string tag, float x, float y, float w = 1, float h = 1) => Box(tag, x, y, tag, true, w, h);

    protected static GameObject Prefab(string name)
    {
        GameObject p = new GameObject(name);
        // Kept inactive so the template itself never runs or counts as an instance.
        p.SetActive(false);
        return p;
    }

    /// <summary>
    /// Counts only copies named with the "(Clone)" suffix, never the template, and returns 0 when
    /// none exist.
    /// </summary>
    protected static int Count(string prefab) => Engine.Objects.Count(o => o.name == prefab + "(Clone)");

    protected static AudioClip Clip(string name) => new AudioClip(name, 0.5f);

    protected static T Source<T>(GameObject o, AudioClip clip = null) where T : Component, new()
    {
        // The source is added before T, so it already exists when T is attached.
        o.AddComponent<AudioSource>().clip = clip;
        return o.AddComponent<T>();
    }

    /// <summary>Holds the button for one frame, then lets it go.</summary>
    protected static void Press(string button)
    {
        Input.SetButton(button, true);
        // Exactly one frame with the button down, so a test can see the press on the very next
        // line.
        Engine.Frame();
        Input.SetButton(button, false);
    }

    protected static GameObject Ground(float x, float y, float w, float h)
    {
        GameObject ground = Box("Ground", x, y, "Ground", w: w, h: h);
        ground.layer = GroundLayer;
        return ground;
    }

    /// <summary>The player as a scene holds it, standing at (x, y) with its checks, camera and time manager.</summary>
    protected static PlayerController Player(float x = 0, float y = 0.5f)
    {
        GameObject p = Box("Player", x, y, "Player", body: true);
        p.AddComponent<AudioSource>().playOnAwake = false;
        p.AddComponent<SpriteRenderer>();
        PlayerController pc = p.AddComponent<PlayerController>();
        pc.animator = p.AddComponent<Animator>();
        pc.speed = 5;
        pc.jumpForce = 8;
        pc.playerGravity = 1;
        pc.extaJumpValue = 1;
        // Children of the player, half a unit below it (feet) and half a unit to its right
        // (front), so they move with it.
        pc.groundCheck = Obj("GroundCheck", x, y - 0.5f, parent: p).transform;
        pc.wallCheck = Obj("WallCheck", x + 0.5f, y, parent: p).transform;
        pc.checkRadius = 0.3f;
        pc.wallCheckDistance = 0.3f;
        pc.distance = 1.5f;
        // Layer masks: bit 8 for ground and bit 9 for ladders, matching the layers that Ground and
        // tests assign.
        pc.whatIsGround = 1 << GroundLayer;
        pc.whatIsLadder = 1 << LadderLayer;
        pc.camAnim = Obj("Main Camera", tag: "MainCamera").AddComponent<Animator>();
        pc.timeManager = Obj("TimeManager").AddComponent<TimeManagers>();
        pc.trailEffect = Prefab("Trail");
        pc.trailEffectPosition = p;
        pc.landingEffect = Prefab("Landing");
        pc.startJumpEffect = Prefab("JumpDust");
        pc.deadFX = Prefab("DeadFX");
        pc.deadFxPos = p.transform;
        pc.walkingClip = Clip("walk");
        pc.jumpClip = Clip("jump");
        pc.landClip = Clip("land");
        pc.Death = Clip("death");
        pc.superJumpSound = Clip("superJump");
        return pc;
    }

    protected static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
}
