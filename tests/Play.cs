/*
 * Builds test scenes for xUnit tests: each test class derives from Play, whose constructor resets
 * Host and seeds Random, and its helpers create tagged objects with component sets through
 * reflection. Keys and Schedule then drive Host frame by frame, Schedule reading the Animator's
 * bool flags into a compact timeline string.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using System.Globalization;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene would: each with the components and values that the scene gives it.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Host.Reset();
        // A fixed seed makes random draws repeat from run to run.
        UnityEngine.Random.InitState(7);
    }

    protected static GameObject Make(string tag, float x, float z, params Type[] parts)
    {
        // The name joins tag and position, e.g. tag "Unit" at (3, 0) gives "Unit3,0".
        GameObject o = new GameObject(tag + x + "," + z);
        o.tag = tag;
        // Tagged objects go on layer 9, so a layer mask including bit 9 (value 512) lets
        // Physics.Raycast hit them; untagged ones stay on layer 0.
        o.layer = tag == "Untagged" ? 0 : 9;
        o.transform.position = new Vector3(x, 0, z);
        Add(o, parts);
        return o;
    }

    protected static GameObject Child(GameObject parent, params Type[] parts)
    {
        GameObject o = Make("Untagged", 0, 0, parts);
        o.transform.SetParent(parent.transform);
        return o;
    }

    protected static readonly Type[] Body = { typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource), typeof(Rigidbody), typeof(CapsuleCollider) };

    // A squad unit ready for combos: UP set and every action complete.
    protected static GameObject Unit(float x = 0, float z = 0)
    {
        GameObject u = Make("Unit", x, z, Body);
        Add(u, typeof(unitWalk), typeof(unitShoot), typeof(unitMelee), typeof(doCombo), typeof(unitHealth), typeof(unitEnd));
        Child(u, typeof(ParticleSystem));
        Of<Rigidbody>(u).isKinematic = true;
        // The chained assignment sets all three completion flags to true at once.
        u.GetComponent<unitWalk>().walkComplete = u.GetComponent<unitShoot>().shootComplete = u.GetComponent<unitMelee>().chargeComplete = true;
        u.GetComponent<unitWalk>().multiplyBy = 3;
        return u;
    }

    protected static GameObject Commander()
    {
        GameObject c = Make("Player", 0, -2, Body);
        Add(c, typeof(commanderWalk), typeof(commanderShoot), typeof(unitMelee), typeof(doComboCommander), typeof(unitHealth), typeof(commanderEnd));
        c.GetComponent<commanderWalk>().walkComplete = c.GetComponent<commanderShoot>().shootComplete = true;
        c.GetComponent<commanderWalk>().multiplyBy = 3;
        return c;
    }

    protected static GameObject Enemy(float x = 0, float z = 10, params Type[] more)
    {
        GameObject e = Make("Enemy", x, z, Body);
        Add(e, typeof(enemyHealth), typeof(enemyShoot), typeof(unitWalk), typeof(unitMelee), typeof(enemyEnd));
        Add(e, more);
        Child(e, typeof(ParticleSystem));
        return e;
    }

    protected static void Add(GameObject o, params Type[] parts)
    {
        // AddComponent<T> needs a compile-time type, so the generic method is built for each Type
        // at run time; components are added in array order.
        foreach (Type part in parts)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(o, null);
    }

    // Each key pressed gap seconds after the one before.
    protected static void Keys(string keys, float gap = 0.1f)
    {
        foreach (char key in keys)
        {
            // Each character must be a KeyCode name such as "A"; Enum.Parse throws on any other.
            Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), key.ToString()));
            Host.Run(gap);
        }
    }

    // A trigger box four wide with the given scripts.
    protected static GameObject Box(float x, float z, params Type[] parts)
    {
        GameObject o = Make("Untagged", x, z, typeof(BoxCollider));
        Of<BoxCollider>(o).isTrigger = true;
        Of<BoxCollider>(o).size = new Vector3(4, 2, 4);
        Add(o, parts);
        return o;
    }

    // A UI button whose script listens to it.
    protected static Button Clickable<T>(GameObject parent = null)
    {
        GameObject o = Make("Untagged", 0, 0, typeof(Button), typeof(T));
        // T must declare a public field named button, or GetField returns null and SetValue
        // throws.
        typeof(T).GetField("button").SetValue(Of<T>(o), Of<Button>(o));
        if (parent != null)
            o.transform.SetParent(parent.transform);
        return Of<Button>(o);
    }

    /// <summary>
    /// Runs the given time and lists when each action of o began, in seconds from now: W a walk,
    /// C a charge, S a shot, read off the animator.
    /// </summary>
    protected static string Schedule(GameObject o, float seconds)
    {
        string[] flags = { "IsWalking", "IsRunning", "IsShooting" };
        // Each flag's rise time has its lead subtracted before it is recorded: walks by 2 seconds,
        // charges by 1, shots by none.
        float[] lead = { 2, 1, 0 };
        bool[] was = new bool[3];
        string seen = "";
        float start = Time.time;
        // Steps seconds times 50 frames, e.g. 100 frames for 2 seconds.
        for (int frame = 0; frame < seconds * 50; frame++)
        {
            Host.Frame();
            for (int i = 0; i < 3; i++)
            {
                bool on = Of<Animator>(o).GetBool(flags[i]);
                // Records only a false-to-true change; e.g. IsRunning turning on 3.04 seconds in
                // appends " C2".
                if (on && !was[i])
                    seen += " " + "WCS"[i] + Math.Round(Time.time - start - lead[i], 1).ToString(CultureInfo.InvariantCulture);
                was[i] = on;
            }
        }
        return seen.Trim();
    }

    protected static object Of(GameObject o, Type part)
    {
        // The same reflection pattern as Add, for callers holding a Type rather than a type
        // argument.
        return typeof(GameObject).GetMethod("GetComponent").MakeGenericMethod(part).Invoke(o, null);
    }

    protected static T Of<T>(GameObject o)
    {
        return o.GetComponent<T>();
    }
}
