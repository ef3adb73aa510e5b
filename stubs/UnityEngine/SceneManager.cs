// Stand-in for the Unity engine (not rebuilt): the player loop and scene loading. The host
// registers the scenes it builds in code and runs frames of a fixed 0.02 s.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace UnityEngine.SceneManagement
{
    internal class Routine
    {
        internal MonoBehaviour owner;
        internal string name;
        internal IEnumerator steps;
        internal int frame;
        internal double resumeAt;
        internal bool stopped;
    }

    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string loaded;
        internal static string pending;
        static bool building;
        static int frameCount;
        static double clock;

        // Ends every object, coroutine and preference, as a fresh start of the game would.
        internal static void Reset()
        {
            foreach (GameObject o in objects.ToArray())
            {
                Object.Destroy(o);
            }
            routines.Clear();
            PlayerPrefs.values.Clear();
            Time.timeScale = 1;
            loaded = null;
            pending = null;
        }

        // Awake for each behaviour of an object that has become active, and of its active children.
        internal static void Wake(GameObject go)
        {
            if (building)
            {
                return;
            }
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!b.awoken && !b.destroyed)
                {
                    b.awoken = true;
                    b.Call("Awake");
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf && !go.destroyed)
                {
                    Wake(child.gameObject);
                }
            }
        }

        // Advances a coroutine to its next yield; WaitForSeconds counts scaled time.
        internal static void Step(Routine r)
        {
            if (!routines.Contains(r))
            {
                routines.Add(r);
            }
            if (!r.steps.MoveNext() || r.stopped)
            {
                routines.Remove(r);
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.frame = frameCount;
            r.resumeAt = clock + (wait == null ? 0 : wait.seconds);
        }

        static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy;
        }

        /// <summary>
        /// LateUpdate and FixedUpdate never run here, whereas Unity calls LateUpdate every frame
        /// and FixedUpdate on each physics step.
        /// </summary>
        public static void Frame()
        {
            frameCount++;
            // Each frame counts a fixed 0.02 s times the time scale, whereas Unity uses the
            // measured frame time.
            Time.deltaTime = 0.02f * Time.timeScale;
            clock += Time.deltaTime;
            MonoBehaviour[] behaviours = objects.ToArray().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (MonoBehaviour b in behaviours.Where(b => !b.started))
            {
                if (Runs(b))
                {
                    b.started = true;
                    b.Call("Start");
                }
            }
            foreach (MonoBehaviour b in behaviours.Where(b => b.started))
            {
                if (Runs(b))
                {
                    b.Call("Update");
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                if (r.owner.destroyed || !r.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(r);
                }
                else if (!r.stopped && r.frame < frameCount && clock >= r.resumeAt - 1e-6)
                {
                    Step(r);
                }
            }
            if (pending != null)
            {
                Load();
            }
        }

        // Application.LoadLevel loads here, at the end of the frame.
        static void Load()
        {
            loaded = pending;
            pending = null;
            Console.WriteLine("scene " + loaded);
            foreach (GameObject o in objects.Where(o => o.transform.parent == null && !o.keep).ToArray())
            {
                Object.Destroy(o);
            }
            int first = objects.Count;
            building = true;
            scenes[loaded]();
            building = false;
            foreach (GameObject o in objects.Skip(first).ToArray())
            {
                if (o.transform.parent == null && o.activeSelf && !o.destroyed)
                {
                    Wake(o);
                }
            }
        }
    }
}
