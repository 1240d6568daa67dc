// Stand-in for Unity's player loop. Not a Unity API: the host drives it. It sends the scripts'
// messages (Awake, OnEnable, Start, Update, OnTriggerEnter, OnTriggerStay) by name, runs coroutines
// and invokes in scaled time, reports trigger contacts that the host makes, loads scenes that the
// host registers, and writes what a player would see or hear to the console.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Every frame lasts a fixed 0.02 s before time scale, whereas Unity's frame length varies.
        /// Trigger stays also run on 0.02 s steps, which is Unity's default fixed timestep.
        /// </summary>
        const float FrameTime = 0.02f;

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly Dictionary<int, string> scenes = new Dictionary<int, string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        public static readonly List<string> log = new List<string>();
        internal static string pendingScene;

        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<(GameObject mover, GameObject trigger)> contacts = new List<(GameObject, GameObject)>();
        static double time, physicsTime;

        public static void AddScene(int buildIndex, string name, Action builder)
        {
            scenes[buildIndex] = name;
            builders[name] = builder;
        }

        public static void Log(string line)
        {
            log.Add(line);
            Console.WriteLine(line);
        }

        public static void PressKey(KeyCode key) => Input.down.Add(key);

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (var b in Live())
                if (!b.started && b.live)
                {
                    b.started = true;
                    Send(b, "Start");
                }
            for (; physicsTime + FrameTime <= time + 1e-6; physicsTime += FrameTime)
                foreach (var (mover, trigger) in contacts.ToArray())
                {
                    var collider = trigger.GetComponent<Collider>();
                    if (mover.activeInHierarchy && trigger.activeInHierarchy && collider.enabled)
                        SendAll(trigger, "OnTriggerStay", mover.GetComponent<Collider>());
                    else
                        contacts.Remove((mover, trigger));
                }
            foreach (var b in Live())
                if (b.live) Send(b, "Update");
            foreach (var invoke in invokes.ToArray())
                if (invoke.at <= time + 1e-6 && invokes.Remove(invoke)) Send(invoke.owner, invoke.method);
            foreach (var r in routines.ToArray())
                if (!r.done && r.resumeAt <= time + 1e-6) Step(r);
            Input.down.Clear();
            if (pendingScene != null) LoadPending();
        }

        // The host says the mover entered the trigger: the trigger's scripts hear of it now, and
        // each physics step after while both stay active and the trigger's collider is on.
        public static void Enter(GameObject mover, GameObject trigger)
        {
            Leave(mover);
            contacts.Add((mover, trigger));
            // Only the trigger's scripts hear of the contact; Unity also sends trigger messages to
            // the mover's scripts.
            SendAll(trigger, "OnTriggerEnter", mover.GetComponent<Collider>());
        }

        public static void Leave(GameObject mover) => contacts.RemoveAll(c => c.mover == mover);

        static void LoadPending()
        {
            string name = pendingScene;
            pendingScene = null;
            objects.Clear();
            routines.Clear();
            invokes.Clear();
            contacts.Clear();
            builders[name]();
            Application.loadedLevelName = name;
            Log("scene loaded: " + name);
            foreach (var o in objects.ToArray())
                if (o.transform.parent == null && o.activeSelf) Activate(o);
        }

        static List<MonoBehaviour> Live()
        {
            var list = new List<MonoBehaviour>();
            foreach (var o in objects)
                if (o.activeInHierarchy)
                    foreach (var c in o.components)
                        if (c is MonoBehaviour b && b.enabled) list.Add(b);
            return list;
        }

        internal static void Activate(GameObject o)
        {
            foreach (var c in o.components.ToArray())
                if (c is MonoBehaviour b && o.activeInHierarchy)
                {
                    if (!b.awoken)
                    {
                        b.awoken = true;
                        Send(b, "Awake");
                    }
                    if (b.enabled && !b.live && o.activeInHierarchy)
                    {
                        b.live = true;
                        Send(b, "OnEnable");
                    }
                }
            for (int i = 0; i < o.transform.childCount; i++)
            {
                var child = o.transform.GetChild(i).gameObject;
                if (child.activeInHierarchy) Activate(child);
            }
        }

        /// <summary>
        /// Sends no OnDisable, which Unity calls on each script that becomes inactive; this stub
        /// only stops the scripts and their coroutines.
        /// </summary>
        internal static void Deactivate(GameObject o)
        {
            foreach (var c in o.components)
                if (c is MonoBehaviour b)
                {
                    b.live = false;
                    foreach (var r in routines.FindAll(r => r.owner == b)) r.done = true;
                    routines.RemoveAll(r => r.owner == b);
                }
            for (int i = 0; i < o.transform.childCount; i++)
            {
                var child = o.transform.GetChild(i).gameObject;
                if (child.activeSelf) Deactivate(child);
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            if (!r.routine.MoveNext())
            {
                r.done = true;
                routines.Remove(r);
                return;
            }
            r.resumeAt = time + (r.routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay) => invokes.Add((owner, method, time + delay));

        static void SendAll(GameObject o, string message, object argument)
        {
            foreach (var c in o.components.ToArray())
                if (c is MonoBehaviour b) Send(b, message, argument);
        }

        // Messages are found by name, private methods included, as Unity finds them.
        internal static object Send(MonoBehaviour b, string message, params object[] arguments)
        {
            var method = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(b, method.GetParameters().Length == 0 ? null : arguments);
        }
    }
}
