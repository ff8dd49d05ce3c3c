// Stand-in for the Unity engine: the player loop that the start and the tests drive, with time, input,
// coroutines and scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.AI;

namespace UnityEngine
{
    /// <summary>
    /// The host's side, which only the stand-in has: frames in Unity's order, key presses and scenes.
    /// </summary>
    public static class Host
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static bool waking;
        internal static double time;
        internal static string sceneName = "";
        static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
        static List<Coroutine> routines = new List<Coroutine>();
        static List<Object> doomed = new List<Object>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        static List<(string name, Action build)> scenes = new List<(string, Action)>();
        static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static int frame;
        static int load = -1;

        public static bool Quit { get; internal set; }

        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            doomed.Clear();
            touching.Clear();
            scenes.Clear();
            pressed.Clear();
            down.Clear();
            sceneName = "";
            load = -1;
            frame = 0;
            time = 0;
            Time.deltaTime = 0;
            Time.timeScale = 1;
            Quit = false;
        }

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        public static void Press(KeyCode key)
        {
            pressed.Add(key);
        }

        public static void Run(float seconds, float step = 0.02f)
        {
            for (int i = (int)Math.Ceiling(seconds / step - 0.001); i > 0; i--)
                Frame(step);
        }

        public static void Frame(float step = 0.02f)
        {
            frame++;
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            down = pressed;
            pressed = new HashSet<KeyCode>();
            Wake();
            if (Time.timeScale > 0)
                Send("FixedUpdate");
            foreach (NavMeshAgent agent in Live<NavMeshAgent>())
                agent.Move(Time.deltaTime);
            Touch();
            Send("Update");
            Resume(false);
            Resume(true);
            foreach (Object o in doomed)
                Remove(o);
            doomed.Clear();
            if (load >= 0)
                BuildScene();
            down.Clear();
        }

        internal static List<T> Live<T>()
        {
            List<T> found = new List<T>();
            foreach (GameObject o in objects.ToArray())
            {
                if (o.activeInHierarchy)
                    found.AddRange(o.components.FindAll(c => c is T).ConvertAll(c => (T)(object)c));
            }
            return found;
        }

        // Awake for every component newly active in the hierarchy, then Start for enabled behaviours.
        static void Wake()
        {
            // OnEnable and OnDisable are never sent here, unlike Unity.
            while (waking)
            {
                waking = false;
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                {
                    if (!b.awoken && b.alive)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
                }
                foreach (MonoBehaviour b in Live<MonoBehaviour>())
                {
                    if (b.awoken && !b.started && b.enabled && b.alive)
                    {
                        b.started = true;
                        Call(b, "Start");
                    }
                }
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour b in Live<MonoBehaviour>())
            {
                if (b.started && b.enabled && b.alive)
                    Call(b, message);
            }
        }

        static void Call(MonoBehaviour b, string message, params object[] args)
        {
            (Type, string) key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(b, args);
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }

        // Pairs of enabled colliders on different objects, one of them a trigger, that start or stop
        // overlapping.
        static void Touch()
        {
            List<Collider> all = Live<Collider>().FindAll(c => c.enabled);
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    // No Rigidbody is needed on either object here, unlike Unity, where trigger
                    // messages need one on at least one of the pair.
                    if (all[i].gameObject != all[j].gameObject && (all[i].isTrigger || all[j].isTrigger) && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
                }
            }
            foreach ((Collider a, Collider b) in now)
            {
                if (!touching.Contains((a, b)))
                    Trigger("OnTriggerEnter", a, b);
            }
            foreach ((Collider a, Collider b) in touching)
            {
                if (!now.Contains((a, b)) && all.Contains(a) && all.Contains(b))
                    Trigger("OnTriggerExit", a, b);
            }
            touching = now;
        }

        // Sent to every behaviour of both objects, enabled or not.
        static void Trigger(string message, Collider a, Collider b)
        {
            foreach (MonoBehaviour m in a.gameObject.components.FindAll(c => c is MonoBehaviour))
                Call(m, message, b);
            foreach (MonoBehaviour m in b.gameObject.components.FindAll(c => c is MonoBehaviour))
                Call(m, message, a);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine };
            routines.Add(c);
            Step(c);
            return c;
        }

        internal static void StopCoroutine(IEnumerator routine)
        {
            // Any coroutine with this enumerator is stopped, whoever started it, unlike Unity's
            // StopCoroutine, which acts only on that behaviour's own coroutines.
            routines.ForEach(c => c.done |= c.routine == routine);
        }

        internal static void StopInactive()
        {
            routines.ForEach(c => c.done |= !c.owner.alive);
        }

        static void Step(Coroutine c)
        {
            try
            {
                c.done = !c.routine.MoveNext();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                c.done = true;
            }
            c.frame = frame;
            if (!c.done && c.routine.Current is WaitForSeconds wait)
                c.at = time + wait.seconds - 0.0001;
        }

        // Waits of null and WaitForSeconds, or WaitForEndOfFrame, that are due in this frame.
        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToArray())
            {
                c.done |= !c.owner.alive;
                object wait = c.routine.Current;
                if (c.done || endOfFrame != (wait is WaitForEndOfFrame))
                    continue;
                if (endOfFrame || (c.frame < frame && (!(wait is WaitForSeconds) || time >= c.at)))
                    Step(c);
            }
            routines.RemoveAll(c => c.done);
        }

        internal static void Destroy(Object o)
        {
            if (!o.destroyed && !doomed.Contains(o))
                doomed.Add(o);
        }

        static void Remove(Object o)
        {
            o.destroyed = true;
            if (o is Component c)
            {
                c.gameObject.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)o;
            objects.Remove(g);
            g.components.ForEach(part => part.destroyed = true);
            g.transform.children.ConvertAll(child => child.gameObject).ForEach(Remove);
            g.transform.SetParent(null);
        }

        internal static void Load(int index)
        {
            if (index >= 0 && index < scenes.Count)
                load = index;
            else
                Console.Error.WriteLine("Scene with build index " + index + " is not registered");
        }

        internal static void Load(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index >= 0)
                load = index;
            else
                Console.Error.WriteLine("Scene '" + name + "' is not registered");
        }

        // Every object leaves and the scene's own code builds its objects anew.
        static void BuildScene()
        {
            foreach (GameObject o in objects.ToArray())
                Remove(o);
            routines.Clear();
            touching.Clear();
            sceneName = scenes[load].name;
            Action build = scenes[load].build;
            load = -1;
            build();
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double at;
        internal bool done;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    public static class Time
    {
        public static float time { get { return (float)Host.time; } }
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public enum KeyCode
    {
        /// <summary>
        /// Only these seven keys exist, and their numeric values differ from Unity's, so casting a
        /// number to KeyCode does not match Unity.
        /// </summary>
        A, D, S, W, T, Space, Escape
    }

    public static class Input
    {
        // True for the whole frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.down.Contains(key);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            // Goes to standard output here, mixed with Program's printout, unlike Unity's log.
            Console.WriteLine(message);
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class Application
    {
        public static void LoadLevel(string name)
        {
            Host.Load(name);
        }

        public static void LoadLevel(int index)
        {
            Host.Load(index);
        }

        public static void Quit()
        {
            // Only sets a flag here, unlike Unity, where the player closes; Program's read loop
            // stops on it.
            Host.Quit = true;
        }
    }
}
