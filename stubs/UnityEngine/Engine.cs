// Stand-in for the Unity engine, which can't be had here: the frame loop that runs the scripts as the
// Unity player would, scene loading, game time and Resources, written from the callers and comments in
// src/. Engine and Resources.Add are the player's side, for the start. Not Unity's own code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string loading;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<Routine> routines = new List<Routine>();
        static double time;
        static int frame;

        /// <summary>The running scene's name.</summary>
        public static string Scene { get; private set; }

        /// <summary>Whether any coroutine is still waiting to resume.</summary>
        public static bool Waiting => routines.Count > 0;

        /// <summary>Registers a scene under its name with the code that builds its objects.</summary>
        public static void AddScene(string name, Action build)
        {
            scenes[name] = build;
        }

        /// <summary>
        /// One frame: a requested scene replaces the running one; Start once for each new script;
        /// Update on every script; the coroutines whose wait is over resume; then the objects
        /// destroyed during the frame go, and their coroutines stop.
        /// </summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            if (loading != null)
            {
                objects.Clear();
                started.Clear();
                routines.Clear();
                Scene = loading;
                loading = null;
                scenes[Scene]();
            }
            Time.deltaTime = deltaTime;
            time += deltaTime;

            var scripts = objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(started.Add).ToList())
            {
                Call(script, "Start");
            }
            foreach (var script in scripts)
            {
                Call(script, "Update");
            }
            // A wait counts as over within 1e-5 s, so float frame times add up to whole seconds.
            foreach (var routine in routines.Where(r => r.frame < frame && time + 1e-5 >= r.resumeAt).ToList())
            {
                Resume(routine);
            }
            foreach (var gameObject in destroyed)
            {
                gameObject.Leave();
            }
            destroyed.Clear();
            routines.RemoveAll(r => !objects.Contains(r.owner.gameObject));
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        /// <summary>
        /// Runs the coroutine to its next yield: WaitForSeconds resumes it in the first frame at or
        /// after that much game time, anything else in the next frame.
        /// </summary>
        static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.resumeAt = time + ((routine.body.Current as WaitForSeconds)?.seconds ?? 0);
            routine.frame = frame;
        }

        static void Call(MonoBehaviour script, string message)
        {
            script.GetType()
                .GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, null);
        }

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
            public int frame;
        }
    }

    public static class Application
    {
        /// <summary>The scene swaps for this one at the start of the next frame.</summary>
        public static void LoadLevel(string name)
        {
            Engine.loading = name;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>Puts an asset under a Resources path; assets are not scene objects.</summary>
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
            (asset as GameObject)?.Leave();
        }

        /// <summary>The asset, or null when it is missing.</summary>
        public static Object Load(string path)
        {
            return assets.TryGetValue(path, out var asset) ? asset : null;
        }

        /// <summary>The asset, or null when it is missing or not of that type.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            var asset = Load(path);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
    }
}
