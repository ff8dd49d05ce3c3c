using System;
using UnityEngine;
using UnityEngine.AI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as a scene would: each with the components and values that the scene gives it.
/// </summary>
public abstract class Play
{
    protected Play()
    {
        Host.Reset();
        UnityEngine.Random.InitState(7);
    }

    protected static GameObject Make(string tag, float x, float z, params Type[] parts)
    {
        GameObject o = new GameObject(tag + x + "," + z);
        o.tag = tag;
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
        foreach (Type part in parts)
            typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(part).Invoke(o, null);
    }

    // Each key pressed gap seconds after the one before.
    protected static void Keys(string keys, float gap = 0.1f)
    {
        foreach (char key in keys)
        {
            Host.Press((KeyCode)Enum.Parse(typeof(KeyCode), key.ToString()));
            Host.Run(gap);
        }
    }

    protected static T Of<T>(GameObject o)
    {
        return o.GetComponent<T>();
    }
}
