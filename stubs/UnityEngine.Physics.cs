// Stand-in for the Unity engine's physics (UnityEngine is not on this machine), plain on purpose:
// every collider is a sphere of its radius around its centre; overlaps raise OnTriggerEnter / Exit
// when either collider is a trigger, else OnCollisionEnter; Raycast hits those spheres.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 center;
        public float radius = 0.5f;

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }
        internal float WorldRadius { get { return radius * System.Math.Abs(transform.lossyScale.x); } }
    }

    public class CapsuleCollider : Collider { }
    public class SphereCollider : Collider { }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        public Transform transform { get { return collider.transform; } }
    }

    public static class Physics
    {
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        internal static void Reset() { touching = new HashSet<(Collider, Collider)>(); }

        static List<Collider> Active()
        {
            var list = new List<Collider>();
            foreach (Collider c in Host.FindAll<Collider>()) if (c.enabled) list.Add(c);
            return list;
        }

        internal static void Step()
        {
            List<Collider> all = Active();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.transform.root == b.transform.root) continue;
                    if (Vector3.Distance(a.WorldCenter, b.WorldCenter) >= a.WorldRadius + b.WorldRadius) continue;
                    var pair = (a, b);
                    now.Add(pair);
                    if (!touching.Contains(pair) && !touching.Contains((b, a))) Raise(a, b, a.isTrigger || b.isTrigger ? "OnTriggerEnter" : "OnCollisionEnter");
                }
            // Only trigger pairs get an exit message here. Unity also sends OnCollisionExit and
            // the Stay messages, and never sends any of them unless a Rigidbody is involved; no
            // Rigidbody is needed here.
            foreach ((Collider a, Collider b) in touching)
                if (!now.Contains((a, b)) && !now.Contains((b, a)) && a != null && b != null && all.Contains(a) && all.Contains(b) && (a.isTrigger || b.isTrigger))
                    Raise(a, b, "OnTriggerExit");
            touching = now;
        }

        static void Raise(Collider a, Collider b, string message)
        {
            bool trigger = message != "OnCollisionEnter";
            a.gameObject.SendMessage(message, trigger ? (object)b : new Collision { gameObject = b.gameObject });
            if (b != null && b.gameObject.activeInHierarchy)
                b.gameObject.SendMessage(message, trigger ? (object)a : new Collision { gameObject = a.gameObject });
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(origin, direction, out hitInfo, maxDistance, ~(1 << 2));
        }

        /// <summary>The nearest non-trigger sphere in the layer mask along the ray; a sphere that holds the start is passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            Vector3 d = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (Collider c in Active())
            {
                // Triggers are never hit here. Unity's Raycast hits them by default
                // (Physics.queriesHitTriggers).
                if (c.isTrigger || ((1 << c.gameObject.layer) & layerMask) == 0) continue;
                Vector3 oc = origin - c.WorldCenter;
                float r = c.WorldRadius;
                if (oc.magnitude <= r + 1e-4f) continue;
                float b = Vector3.Dot(oc, d), disc = b * b - (Vector3.Dot(oc, oc) - r * r);
                if (disc < 0) continue;
                float t = -b - (float)System.Math.Sqrt(disc);
                if (t < 0 || t > best) continue;
                best = t;
                found = true;
                Vector3 p = origin + d * t;
                hitInfo = new RaycastHit { point = p, normal = (p - c.WorldCenter).normalized, distance = t, collider = c };
            }
            return found;
        }
    }
}
