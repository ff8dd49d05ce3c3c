// Stand-in for the Unity engine: the engine's components, keeping their state, with no rendering,
// sound output or physics forces.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// An axis-aligned box at the object's position plus center.
    /// </summary>
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;

        internal abstract Vector3 Size();

        internal bool Overlaps(Collider other)
        {
            // The box ignores rotation and scale here, unlike Unity's colliders, which turn and
            // scale with the object.
            Vector3 d = Middle() - other.Middle(), reach = (Size() + other.Size()) * 0.5f;
            return Math.Abs(d.x) < reach.x && Math.Abs(d.y) < reach.y && Math.Abs(d.z) < reach.z;
        }

        // Distance along the ray to where it enters the box, or -1 for a miss or a box that holds
        // the ray's origin.
        internal float Entry(Ray ray)
        {
            Vector3 low = Middle() - Size() * 0.5f, high = Middle() + Size() * 0.5f;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { low.x, low.y, low.z }, hi = { high.x, high.y, high.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-7f)
                {
                    if (o[i] <= lo[i] || o[i] >= hi[i])
                        return -1;
                    continue;
                }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near > 0 && near <= far ? near : -1;
        }

        Vector3 Middle()
        {
            return transform.position + center;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);

        internal override Vector3 Size()
        {
            return size;
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2;

        internal override Vector3 Size()
        {
            // The capsule is treated as its bounding box, so its corners count as touching, unlike
            // Unity's rounded capsule.
            return new Vector3(2 * radius, Math.Max(height, 2 * radius), 2 * radius);
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class MeshRenderer : Component
    {
        public bool enabled = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioListener : Behaviour
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop here, unlike Unity, where it turns false once the
            // clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            return bools.TryGetValue(name, out bool value) && value;
        }

        public void SetInteger(string name, int value)
        {
            ints[name] = value;
        }

        public int GetInteger(string name)
        {
            ints.TryGetValue(name, out int value);
            return value;
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;

        // The enabled camera whose object is tagged MainCamera.
        public static Camera main
        {
            get { return Host.Live<Camera>().Find(c => c.enabled && c.tag == "MainCamera"); }
        }
    }
}
