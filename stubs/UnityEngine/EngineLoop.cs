// Stand-in for the Unity engine's player loop; no Unity API. The example hands it a scene builder
// and the player's input, and it runs the scripts as Unity would: Awake after a scene is built,
// Start before a behaviour's first Update, Update each frame, coroutines in scaled time, falling
// bodies, and a requested scene load at the end of the frame. An exception in a script is logged
// and the frame goes on, as in Unity.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class EngineLoop
    {
        /// <summary>The objects of the loaded scene, in the order they were made.</summary>
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>How many scenes have been loaded in this run.</summary>
        public static int loads { get; private set; }
        public static bool quit { get; internal set; }
        internal static int? pendingLevel;
        static Func<int, string> buildScene;
        static readonly List<Routine> routines = new List<Routine>();

        sealed class Routine
        {
            public IEnumerator body;
            public float wait;
        }

        /// <summary>Starts a run: preferences, time and input as at launch, then scene 0.</summary>
        public static void Start(Func<int, string> sceneBuilder)
        {
            buildScene = sceneBuilder;
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            quit = false;
            Load(0);
        }

        /// <summary>Runs one frame of the given length; returns false when the tap did not reach its button.</summary>
        public static bool Frame(float seconds, UI.Button tap = null, Touch[] touches = null, KeyCode? keyDown = null)
        {
            Time.deltaTime = seconds * Time.timeScale;
            Input.touches = touches ?? Array.Empty<Touch>();
            Input.keyDown = keyDown;
            var waiting = routines.ToArray();
            foreach (var b in Behaviours()) StartOnce(b);
            bool reached = tap == null || tap.isActiveAndEnabled;
            if (tap != null && reached) Run(tap.onClick.Invoke);
            foreach (var b in Behaviours())
            {
                StartOnce(b);
                if (b.isActiveAndEnabled) Call(b, "Update");
            }
            foreach (var r in waiting)
            {
                r.wait -= Time.deltaTime;
                if (r.wait <= 1e-4f) Step(r);
            }
            foreach (var body in objects.Select(o => o.GetComponent<Rigidbody>()).Where(b => b != null))
            {
                body.velocity = body.velocity + new Vector3(0, -9.81f, 0) * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            Input.touches = Array.Empty<Touch>();
            Input.keyDown = null;
            if (pendingLevel is int level) Load(level);
            return reached;
        }

        static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            pendingLevel = null;
            Application.loadedLevel = index;
            Application.loadedLevelName = buildScene(index);
            loads++;
            foreach (var b in Behaviours())
                if (b.gameObject.activeInHierarchy) Call(b, "Awake");
        }

        internal static void StartCoroutine(IEnumerator body)
        {
            var r = new Routine { body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            bool more = false;
            Run(() => more = r.body.MoveNext());
            if (!more) routines.Remove(r);
            else r.wait = r.body.Current is WaitForSeconds w ? w.seconds : 0;
        }

        static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();

        static void StartOnce(MonoBehaviour b)
        {
            if (b.started || !b.isActiveAndEnabled) return;
            b.started = true;
            Call(b, "Start");
        }

        static void Call(MonoBehaviour b, string lifecycle)
        {
            var method = b.GetType().GetMethod(lifecycle, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            if (method != null) Run((Action)Delegate.CreateDelegate(typeof(Action), b, method));
        }

        static void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Console.Error.WriteLine(e.GetType().Name + ": " + e.Message); }
        }
    }
}
