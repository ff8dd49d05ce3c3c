// Stand-in for the Unity engine: a navigation agent on ground that is walkable everywhere.
using UnityEngine;

namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float radius = 0.5f;
        public float height = 2;
        public bool updatePosition = true;
        public bool updateRotation = true;
        Vector3? destination;

        public bool SetDestination(Vector3 target)
        {
            if (!enabled)
                return false;
            destination = target;
            return true;
        }

        // Straight toward the destination at speed, stopping there; the object is not turned.
        internal void Move(float deltaTime)
        {
            if (!enabled || !updatePosition || destination == null)
                return;
            Vector3 way = destination.Value - transform.position;
            float step = speed * deltaTime;
            transform.position = way.magnitude <= step ? destination.Value : transform.position + way.normalized * step;
        }
    }

    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public static class NavMesh
    {
        /// <summary>
        /// Always true with the point unchanged here, unlike Unity, which snaps to the nearest mesh
        /// point within maxDistance or returns false.
        /// </summary>
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition };
            return true;
        }

        public static int GetNavMeshLayerFromName(string layerName)
        {
            return System.Array.IndexOf(new[] { "Walkable", "Not Walkable", "Jump" }, layerName);
        }
    }
}
