// Stand-in for the Unity engine: rigidbodies that move by their velocity, colliders whose world bounds
// overlap (scale counted, rotation not), and the trigger and collision messages. No collision response, no gravity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.AI;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;

        public void AddForce(Vector3 force) => velocity += force * Time.fixedDeltaTime / mass;
    }

    public abstract class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Vector3 center { get; set; }

        internal Vector3 worldCenter => transform.position + Vector3.Scale(transform.lossyScale, center);
    }

    public class BoxCollider : Collider
    {
        public Vector3 size { get; set; } = Vector3.one;

        internal Vector3 extents
        {
            get
            {
                var s = Vector3.Scale(transform.lossyScale, size) * 0.5f;
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
            }
        }
    }

    public class SphereCollider : Collider
    {
        public float radius { get; set; } = 0.5f;

        internal float worldRadius
        {
            get
            {
                var s = transform.lossyScale;
                return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
            }
        }
    }

    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;

        internal Collision(Collider other) { collider = other; }
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();

        // The project's layer collision matrix: colliders on these two layers never touch.
        public static void IgnoreLayerCollision(int layer1, int layer2) => ignored.Add((Math.Min(layer1, layer2), Math.Max(layer1, layer2)));

        // One fixed step: move, then tell each pair of colliders whose bounds began, went on or stopped overlapping.
        internal static void Step()
        {
            var active = Engine.Active();
            foreach (var body in active.SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            foreach (var agent in active.SelectMany(g => g.components.OfType<NavMeshAgent>()).Where(a => a.enabled).ToList())
                agent.Move(Time.fixedDeltaTime);

            var colliders = active.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    int la = a.gameObject.layer, lb = b.gameObject.layer;
                    if (a.gameObject != b.gameObject && !ignored.Contains((Math.Min(la, lb), Math.Max(la, lb))) && (Body(a) || Body(b)) && Overlap(a, b))
                        now.Add((a, b));
                }
            var live = colliders.ToHashSet();
            foreach (var pair in contacts.Where(p => !now.Contains(p) && live.Contains(p.Item1) && live.Contains(p.Item2)).ToList())
                Tell(pair, "Exit");
            foreach (var pair in now.ToList())
                if (!contacts.Contains(pair)) Tell(pair, "Enter");
                else if (pair.Item1.isTrigger || pair.Item2.isTrigger) Tell(pair, "Stay");
            contacts = now;
        }

        static bool Body(Collider c) => c.GetComponentInParent<Rigidbody>() != null;

        static void Tell((Collider a, Collider b) pair, string phase)
        {
            bool trigger = pair.a.isTrigger || pair.b.isTrigger;
            string method = (trigger ? "OnTrigger" : "OnCollision") + phase;
            Engine.Send(pair.a.gameObject, method, new object[] { trigger ? pair.b : new Collision(pair.b) }, true);
            Engine.Send(pair.b.gameObject, method, new object[] { trigger ? pair.a : new Collision(pair.a) }, true);
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa && b is SphereCollider sb)
                return Vector3.Distance(sa.worldCenter, sb.worldCenter) < sa.worldRadius + sb.worldRadius;
            if (a is BoxCollider ba && b is BoxCollider bb)
            {
                Vector3 d = ba.worldCenter - bb.worldCenter, e = ba.extents + bb.extents;
                return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
            }
            var box = a as BoxCollider ?? (BoxCollider)b;
            var sphere = a as SphereCollider ?? (SphereCollider)b;
            Vector3 c = box.worldCenter, x = box.extents, p = sphere.worldCenter;
            var closest = new Vector3(Math.Clamp(p.x, c.x - x.x, c.x + x.x), Math.Clamp(p.y, c.y - x.y, c.y + x.y), Math.Clamp(p.z, c.z - x.z, c.z + x.z));
            return Vector3.Distance(closest, p) < sphere.worldRadius;
        }
    }
}
