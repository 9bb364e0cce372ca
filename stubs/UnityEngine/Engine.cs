// Stand-in for Unity's engine (not Unity itself): the scene registry and the frame loop, run in Unity's
// order by the host (the player), and SceneManager.LoadScene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The host's side: it registers the scenes that it builds in code and runs the frames.</summary>
    public static class Engine
    {
        /// <summary>
        /// Reset sets Time.deltaTime to this fixed step, and each frame advances Time.time by it.
        /// In Unity, by contrast, deltaTime is the measured length of the last frame.
        /// </summary>
        public const float Step = 0.02f;
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static List<Routine> routines = new List<Routine>();
        static long frame;
        static string pending;
        public static string scene;
        public static bool quit;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public long frame;
            public float until;
        }

        public static IEnumerable<GameObject> Objects => objects;

        public static void Register(string name, Action build) => scenes[name] = build;

        /// <summary>Starts over: no objects, time 0, the settings read from persistentDataPath.</summary>
        public static void Reset(string persistentDataPath)
        {
            objects = new List<GameObject>();
            routines = new List<Routine>();
            frame = 0;
            pending = null;
            quit = false;
            Time.time = 0;
            Time.deltaTime = Step;
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load();
            Input.Reset();
            Input.gyro = new Gyroscope();
            SystemInfo.supportsGyroscope = true;
        }

        static bool Known(string name)
        {
            if (!scenes.ContainsKey(name))
                Console.WriteLine($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
            return scenes.ContainsKey(name);
        }

        internal static void Load(string name)
        {
            if (Known(name))
                pending = name;
        }

        /// <summary>Destroys every object not kept by DontDestroyOnLoad, then builds the named scene.</summary>
        public static void Open(string name)
        {
            if (!Known(name))
                return;
            foreach (GameObject o in objects.Where(o => !o.kept))
                o.destroyed = true;
            objects.RemoveAll(o => o.destroyed);
            routines.RemoveAll(r => r.owner.gameObject.destroyed);
            scene = name;
            scenes[name]();
        }

        public static void Frame()
        {
            Time.time = frame * Step;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
                Call(b, "Update");
            foreach (Routine r in routines.ToList())
                if (r.frame < frame && !(r.body.Current is WaitForEndOfFrame) && Time.time >= r.until)
                    Resume(r);
            // OnGUI runs once per frame here, whereas Unity calls it once for each GUI event,
            // which can be several times a frame.
            foreach (MonoBehaviour b in Behaviours().Where(b => b.enabled && b.started))
                Call(b, "OnGUI");
            foreach (Routine r in routines.ToList())
                if (r.body.Current is WaitForEndOfFrame)
                    Resume(r);
            if (pending != null)
                Open(pending);
            pending = null;
            Input.Reset();
            frame++;
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        static void Resume(Routine r)
        {
            if (!routines.Contains(r))
                return;
            bool more = false;
            Guard(() => more = r.body.MoveNext());
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frame;
            r.until = r.body.Current is WaitForSeconds wait ? Time.time + wait.seconds : 0;
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()).ToList();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static void Call(MonoBehaviour b, string name)
        {
            if (!methods.TryGetValue((b.GetType(), name), out MethodInfo method))
                methods[(b.GetType(), name)] = method = b.GetType().GetMethod(name,
                    BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null)
                Guard(() =>
                {
                    if (method.Invoke(b, null) is IEnumerator routine)
                        b.StartCoroutine(routine);
                });
        }

        /// <summary>As on the phone, a script's exception is logged and the frame goes on.</summary>
        public static void Guard(Action action)
        {
            try
            {
                action();
            }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Console.WriteLine($"{cause.GetType().Name}: {cause.Message}");
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads the scene at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
    }
}
