// Stand-in for the Unity engine: the host's frame loop, time, input and the small services
// (log, saved settings, scenes, quitting) that the scripts call. It is not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    /// <summary>
    /// Runs a scene built in code: each frame wakes and starts new components, runs FixedUpdate
    /// and a physics step for each whole fixed step, then Update, coroutines and invokes, and
    /// the destroys that are due.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Component> pending = new List<Component>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static int frameCount;
        internal static bool quit;
        static double fixedTime;

        /// <summary>Every object in the scene, for the host to look at.</summary>
        public static IReadOnlyList<GameObject> Objects => objects;

        /// <summary>The components of type T on active objects.</summary>
        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();

        public static void Frame()
        {
            if (quit)
            {
                return;
            }
            frameCount++;
            Input.NextFrame();
            Time.realNow += FrameTime;
            Time.frameDelta = FrameTime * Time.timeScale;
            Time.now += Time.frameDelta;
            WakeNew();

            fixedTime += Time.frameDelta;
            while (fixedTime >= Time.fixedDeltaTime - 1e-7 && Time.fixedDeltaTime > 0f)
            {
                fixedTime -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                SendAll("FixedUpdate");
                Physics2D.Step(Time.fixedDeltaTime);
                Time.inFixedStep = false;
            }

            SendAll("Update");
            RunScheduled();
            RunDestroys();
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--)
            {
                Frame();
            }
        }

        public static void Reset()
        {
            objects.ForEach(MarkDestroyed);
            objects.Clear();
            pending.Clear();
            coroutines.Clear();
            invokes.Clear();
            destroys.Clear();
            Physics2D.contacts.Clear();
            Physics2D.gravity = new Vector2(0, -9.81f);
            Input.Clear();
            PlayerPrefs.values.Clear();
            SceneManager.active = new Scene("SampleScene", 0);
            Time.now = Time.realNow = fixedTime = 0;
            Time.frameDelta = 0;
            Time.timeScale = 1f;
            Time.fixedDeltaTime = 0.02f;
            Random.rng = new System.Random(0);
            frameCount = 0;
            quit = false;
        }

        /// <summary>Makes the object and its components compare equal to null from now on.</summary>
        static void MarkDestroyed(GameObject o)
        {
            o.destroyed = true;
            o.components.ForEach(c => c.destroyed = true);
        }

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy;

        static void WakeNew()
        {
            List<Component> fresh = pending.ToList();
            foreach (Component c in fresh.Where(c => !c.awoken))
            {
                if (Live(c))
                {
                    c.awoken = true;
                    (c as MonoBehaviour)?.Send("Awake");
                    if (c is Behaviour b && b.enabled && Live(c))
                    {
                        b.OnEnabled();
                    }
                }
            }
            foreach (Component c in fresh.Where(c => c.awoken))
            {
                if (Live(c) && (!(c is Behaviour b) || b.enabled))
                {
                    c.started = true;
                    pending.Remove(c);
                    (c as MonoBehaviour)?.Send("Start");
                }
            }
            pending.RemoveAll(c => c.destroyed);
        }

        static void SendAll(string message)
        {
            foreach (MonoBehaviour m in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
            {
                if (m.started && m.enabled && Live(m))
                {
                    m.Send(message);
                }
            }
        }

        static void RunScheduled()
        {
            foreach (Coroutine c in coroutines.ToList())
            {
                if (Live(c.owner) && !c.done && c.Ready)
                {
                    c.Step();
                }
            }
            coroutines.RemoveAll(c => c.done || !Live(c.owner));

            foreach (Invocation i in invokes.ToList())
            {
                if (Live(i.owner) && Time.now >= i.due - 1e-6)
                {
                    i.due += i.rate;
                    if (i.rate <= 0f)
                    {
                        invokes.Remove(i);
                    }
                    i.owner.Send(i.method);
                }
            }
            invokes.RemoveAll(i => !Live(i.owner));
        }

        static void RunDestroys()
        {
            foreach (var d in destroys.Where(d => d.due <= Time.now + 1e-6).ToList())
            {
                destroys.Remove(d);
                if (d.obj is GameObject go)
                {
                    if (!go.destroyed)
                    {
                        go.transform.SetParent(null);
                        foreach (GameObject o in go.Descendants().ToList())
                        {
                            MarkDestroyed(o);
                            objects.Remove(o);
                        }
                    }
                }
                else if (d.obj is Component c)
                {
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }
    }

    public static class Time
    {
        internal static double now;
        internal static double realNow;
        internal static float frameDelta;
        internal static bool inFixedStep;

        public static float timeScale = 1f;
        public static float fixedDeltaTime = 0.02f;

        /// <summary>Scaled seconds of this frame; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static float time => (float)now;
    }

    /// <summary>Axes, buttons and keys are held by the host; a button is down in the first frame it is held.</summary>
    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> buttons = new HashSet<string>();
        static readonly HashSet<string> keys = new HashSet<string>();
        static HashSet<string> lastFrame = new HashSet<string>();
        static HashSet<string> down = new HashSet<string>();

        public static void SetAxis(string name, float value) => axes[name] = value;

        public static void SetButton(string name, bool held)
        {
            if (held) buttons.Add(name); else buttons.Remove(name);
        }

        public static void SetKey(string name, bool held)
        {
            if (held) keys.Add(name); else keys.Remove(name);
        }

        internal static void NextFrame()
        {
            down = new HashSet<string>(buttons.Except(lastFrame));
            lastFrame = new HashSet<string>(buttons);
        }

        internal static void Clear()
        {
            axes.Clear();
            buttons.Clear();
            keys.Clear();
            lastFrame.Clear();
            down.Clear();
        }

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0f;
        public static float GetAxisRaw(string name) => GetAxis(name);
        public static bool GetButton(string name) => buttons.Contains(name);
        public static bool GetButtonDown(string name) => down.Contains(name);
        public static bool GetKey(string name) => keys.Contains(name);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        /// <summary>Ends Engine.Run: no more frames.</summary>
        public static void Quit() => Engine.quit = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }

        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    /// <summary>There are no scene files: loading a scene only records it as the active one.</summary>
    public static class SceneManager
    {
        internal static Scene active = new Scene("SampleScene", 0);

        public static void LoadScene(string sceneName) => active = new Scene(sceneName, -1);
        public static void LoadScene(int sceneBuildIndex) => active = new Scene(null, sceneBuildIndex);
        public static Scene GetActiveScene() => active;
    }
}
