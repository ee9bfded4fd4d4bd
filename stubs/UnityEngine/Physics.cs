// Stand-in for the Unity engine: plain physics with world-axis boxes, floors, triggers and rays.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        internal abstract Vector3 Center { get; }
        internal abstract Vector3 Extents { get; }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 Center => transform.position + transform.rotation * center;
        /// <summary>
        /// Extents come from the rotated size vector, giving a box aligned with the world axes.
        /// Unity's box collider turns with its object and is tested as a turned box.
        /// </summary>
        internal override Vector3 Extents
        {
            get
            {
                var s = transform.rotation * size;
                return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
            }
        }
    }

    /// <summary>A flat ground at its object's height.</summary>
    public class TerrainCollider : Collider
    {
        /// <summary>
        /// The ground is a flat slab whose top is at the object's height and which reaches 100000
        /// each way. Unity's terrain collider follows the terrain's heightmap.
        /// </summary>
        internal override Vector3 Center => transform.position - new Vector3(0, 500, 0);
        internal override Vector3 Extents => new Vector3(100000, 500, 100000);
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2;
        public Vector3 center;
        public bool isGrounded { get; private set; }
        internal override Vector3 Center => transform.position + center;
        internal override Vector3 Extents => new Vector3(radius, height / 2, radius);

        /// <summary>
        /// Move only lifts the body onto a floor beneath it and never stops it at walls or
        /// ceilings. Unity's CharacterController stops or slides along any collider in the way.
        /// </summary>
        public void Move(Vector3 motion)
        {
            float bottom = Center.y - Extents.y;
            transform.position += motion;
            isGrounded = Physics.Land(this, bottom) is not null;
        }
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        internal Vector3 velocity;
        Collider _floor;

        /// <summary>Unity's default force mode: the force of one physics step on a body of mass 1.</summary>
        public void AddForce(Vector3 force) => velocity += force * Engine.FrameTime;

        internal void Step()
        {
            var body = GetComponent<Collider>();
            if (useGravity) velocity.y -= 9.81f * Time.deltaTime;
            if (body is null || velocity.magnitude == 0) return;
            float bottom = body.Center.y - body.Extents.y;
            transform.position += velocity * Time.deltaTime;
            var floor = Physics.Land(body, bottom);
            // Only landing on a floor stops a body here, and landing zeroes all of its velocity.
            // Unity also stops bodies against walls and reports those contacts.
            if (floor is not null)
            {
                velocity = Vector3.zero;
                if (!ReferenceEquals(floor, _floor)) Engine.SendMessage(gameObject, "OnCollisionEnter", new Collision { collider = floor });
            }
            _floor = floor;
        }
    }

    public class Collision
    {
        public Collider collider;
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction.normalized;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        internal float distance;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        static List<Collider> Colliders() => Engine.Live().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroying).ToList();

        public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore = true)
        {
            foreach (var pair in new[] { (collider1, collider2), (collider2, collider1) })
                if (ignore) ignored.Add(pair);
                else ignored.Remove(pair);
        }

        /// <summary>
        /// A layer mask of ~0 hits every layer. Unity's default mask skips the Ignore Raycast
        /// layer.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) =>
            Cast(origin, direction, maxDistance, ~0, out _);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) =>
            Cast(ray.origin, ray.direction, maxDistance, ~0, out hitInfo);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Cast(ray.origin, ray.direction, maxDistance, layerMask, out hitInfo);

        /// <summary>The nearest solid box on the ray, skipping one that the ray starts inside.</summary>
        static bool Cast(Vector3 origin, Vector3 direction, float maxDistance, int layerMask, out RaycastHit hit)
        {
            direction = direction.normalized;
            hit = default;
            foreach (var c in Colliders())
            {
                if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                Vector3 min = c.Center - c.Extents, max = c.Center + c.Extents;
                float near = 0, far = maxDistance;
                bool inside = true;
                for (int i = 0; i < 3 && near <= far; i++)
                {
                    inside &= origin[i] >= min[i] && origin[i] <= max[i];
                    if (Math.Abs(direction[i]) < 1e-6f)
                    {
                        if (origin[i] < min[i] || origin[i] > max[i]) near = float.PositiveInfinity;
                        continue;
                    }
                    float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (!inside && near <= far && (hit.collider is null || near < hit.distance))
                    hit = new RaycastHit { collider = c, distance = near };
            }
            return hit.collider is not null;
        }

        /// <summary>Sets a falling body on the highest floor under it, and gives that floor.</summary>
        internal static Collider Land(Collider body, float oldBottom)
        {
            Vector3 c = body.Center, e = body.Extents;
            Collider floor = null;
            float top = float.NegativeInfinity;
            foreach (var other in Colliders())
            {
                if (other.isTrigger || other.gameObject == body.gameObject || ignored.Contains((body, other))) continue;
                Vector3 oc = other.Center, oe = other.Extents;
                if (Math.Abs(oc.x - c.x) < oe.x + e.x && Math.Abs(oc.z - c.z) < oe.z + e.z
                    && oc.y + oe.y <= oldBottom + 0.01f && oc.y + oe.y > top)
                {
                    top = oc.y + oe.y;
                    floor = other;
                }
            }
            if (floor is null || c.y - e.y > top) return null;
            body.transform.position += new Vector3(0, top - (c.y - e.y), 0);
            return floor;
        }

        static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.Center - b.Center, e = a.Extents + b.Extents;
            return Math.Abs(d.x) < e.x && Math.Abs(d.y) < e.y && Math.Abs(d.z) < e.z;
        }

        internal static void Step()
        {
            foreach (var body in Engine.Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Rigidbody>()).ToList())
                body.Step();
            var all = Colliders();
            var bodies = all.Where(c => !c.isTrigger && (c is CharacterController || c.GetComponent<Rigidbody>() != null)).ToList();
            var now = new HashSet<(Collider, Collider)>();
            foreach (var trigger in all.Where(c => c.isTrigger))
                foreach (var body in bodies)
                    if (trigger.gameObject != body.gameObject && Overlap(trigger, body))
                    {
                        now.Add((trigger, body));
                        Both(trigger, body, touching.Contains((trigger, body)) ? "OnTriggerStay" : "OnTriggerEnter");
                    }
            foreach (var (trigger, body) in touching)
                if (!now.Contains((trigger, body)) && all.Contains(trigger) && all.Contains(body)) Both(trigger, body, "OnTriggerExit");
            touching = now;
        }

        static void Both(Collider trigger, Collider body, string message)
        {
            Engine.SendMessage(trigger.gameObject, message, body);
            Engine.SendMessage(body.gameObject, message, trigger);
        }

        internal static void Clear()
        {
            ignored.Clear();
            touching.Clear();
        }
    }
}
