// Stand-in for the Unity engine: rays against the colliders' boxes, and the project's layers.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public struct Ray
    {
        Vector3 way;

        public Vector3 origin { get; set; }
        public Vector3 direction { get { return way; } set { way = value.normalized; } }
    }

    public struct RaycastHit
    {
        public Collider collider { get; internal set; }
    }

    public static class Physics
    {
        /// <summary>
        /// The nearest enabled collider on a layer in the mask within maxDistance along the ray.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            foreach (Collider c in Host.Live<Collider>())
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0)
                    continue;
                float distance = c.Entry(ray);
                if (distance >= 0 && distance <= maxDistance)
                {
                    maxDistance = distance;
                    hitInfo.collider = c;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public struct LayerMask
    {
        static List<string> layers;

        // Layer names are read from the project's ProjectSettings/TagManager.asset, in Unity's format.
        public static int GetMask(params string[] layerNames)
        {
            if (layers == null)
            {
                string[] lines = File.ReadAllLines(Path.Combine(System.AppContext.BaseDirectory, "ProjectSettings", "TagManager.asset"));
                layers = new List<string>();
                int i = System.Array.FindIndex(lines, l => l.Trim() == "layers:") + 1;
                for (; i > 0 && i < lines.Length && lines[i].Trim().StartsWith("-"); i++)
                    layers.Add(lines[i].Trim().Substring(1).Trim());
            }
            int mask = 0;
            foreach (string layerName in layerNames)
            {
                if (layerName != "" && layers.Contains(layerName))
                    mask |= 1 << layers.IndexOf(layerName);
            }
            return mask;
        }
    }
}
