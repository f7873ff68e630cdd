// Stand-in for the Unity engine's frame loop, clock and scene loading, which can't be had here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    /// <summary>The engine's frame loop, run by whatever hosts the game (the example, the tests).</summary>
    public static class Engine
    {
        internal static List<(MonoBehaviour target, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();

        internal static List<Component> Live() => GameObject.all.Where(g => g.live).SelectMany(g => g.components).ToList();

        /// <summary>Calls Awake on components that have become active and have not woken yet.</summary>
        internal static void Awaken()
        {
            foreach (var c in Live().Where(c => !c.awoken))
                if (c.gameObject.live)
                {
                    c.awoken = true;
                    c.Send("Awake");
                }
        }

        static void Send(string message)
        {
            foreach (var c in Live().Where(c => c.started))
                if (c.gameObject.live) c.Send(message);
        }

        /// <summary>
        /// Runs one frame of step seconds: Start, FixedUpdate, input (a tap) and Update of the active
        /// components, the Invoke calls that are due, and a scene load that was asked for.
        /// </summary>
        public static void Frame(float step, Action input = null)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            Awaken();
            foreach (var c in Live().Where(c => !c.started))
                if (c.gameObject.live)
                {
                    c.started = true;
                    c.Send("Start");
                }
            Send("FixedUpdate");
            input?.Invoke();
            Send("Update");
            foreach (var call in invokes.Where(i => i.at <= Time.time).ToList())
            {
                invokes.Remove(call);
                if (!call.target.gameObject.destroyed) call.target.Send(call.method);
            }
            SceneManagement.SceneManager.Load();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>What each scene holds, by build index: the host registers a builder for each.</summary>
        public static List<Action> builders = new List<Action>();
        static int next = -1;

        public static void LoadScene(int sceneBuildIndex) => next = sceneBuildIndex;

        // At the end of the frame: drops the scene, keeping DontDestroyOnLoad objects, and builds the next.
        internal static void Load()
        {
            if (next < 0) return;
            int index = next;
            next = -1;
            foreach (var g in GameObject.all.Where(g => g.transform.parent == null && !g.kept && !g.prefab).ToList())
                Object.DestroyImmediate(g);
            builders[index]();
            Engine.Awaken();
        }
    }
}
