// Stand-in for the Unity engine's 2D physics: bodies that move by velocity, forces and gravity
// and stand on what they fall onto, box-shaped colliders, trigger contacts and BoxCast.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct LayerMask
    {
        public int value;
        public static implicit operator LayerMask(int mask) => new LayerMask { value = mask };
        public static implicit operator int(LayerMask mask) => mask.value;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;
        [NonSerialized]
        internal Vector2 force;

        public Vector2 position { get => transform.position; set => transform.position = new Vector3(value.x, value.y, transform.position.z); }

        /// <summary>The force goes into the velocity at the next physics step: force / mass × step.</summary>
        public void AddForce(Vector2 force) => this.force += force;
    }

    /// <summary>A box collider: size and offset from the object's position.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// The box ignores the object's rotation and scale, whereas in Unity a collider turns and
        /// scales with its transform and a CapsuleCollider2D has a capsule shape rather than this
        /// box.
        /// </summary>
        public Bounds bounds => new Bounds(transform.position + (Vector3)offset, size);

        internal bool Active => !destroyed && enabled && gameObject.InScene && gameObject.activeInHierarchy;

        internal Rigidbody2D attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                    if (t.GetComponent<Rigidbody2D>() is Rigidbody2D body)
                        return body;
                return null;
            }
        }

        internal bool Overlaps(Bounds other) =>
            bounds.min.x < other.max.x && bounds.max.x > other.min.x && bounds.min.y < other.max.y && bounds.max.y > other.min.y;
    }

    public class CapsuleCollider2D : Collider2D { }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
        internal static HashSet<(Collider2D a, Collider2D b)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Host.objects.SelectMany(o => o.components).OfType<Collider2D>().Where(c => c.Active).ToList();

        /// <summary>The nearest non-trigger collider on the mask's layers that the moving box meets.</summary>
        public static RaycastHit2D BoxCast(Vector2 origin, Vector2 size, float angle, Vector2 direction, float distance, int layerMask)
        {
            // The angle argument is unused, and the hit is the collider whose centre is nearest
            // the origin within the swept rectangle, whereas Unity rotates the box by the angle
            // and reports the first collider met along the cast.
            Vector2 end = origin + direction.normalized * distance;
            Vector2 min = new Vector2(Math.Min(origin.x, end.x), Math.Min(origin.y, end.y)) - size / 2;
            Vector2 max = new Vector2(Math.Max(origin.x, end.x), Math.Max(origin.y, end.y)) + size / 2;
            var swept = new Bounds((min + max) / 2, max - min);
            Collider2D hit = Colliders()
                .Where(c => !c.isTrigger && (layerMask & (1 << c.gameObject.layer)) != 0 && c.Overlaps(swept))
                .OrderBy(c => Vector2.Distance(origin, c.bounds.center))
                .FirstOrDefault();
            return new RaycastHit2D { collider = hit };
        }

        /// <summary>
        /// One fixed step: forces and gravity into velocity, bodies moved, a falling body stopped on
        /// the top of a solid collider, then trigger enter and exit messages.
        /// </summary>
        internal static void Step(float dt)
        {
            List<Collider2D> colliders = Colliders();
            foreach (Rigidbody2D body in GameObject.Active.SelectMany(o => o.components).OfType<Rigidbody2D>().ToList())
            {
                body.velocity += body.force / body.mass * dt + gravity * body.gravityScale * dt;
                body.force = Vector2.zero;
                Collider2D own = colliders.FirstOrDefault(c => c.gameObject == body.gameObject && !c.isTrigger);
                float bottom = own != null ? own.bounds.min.y : 0;
                body.position += body.velocity * dt;
                // Only a downward move onto a floor's top is resolved here, whereas Unity's solver
                // also stops bodies against sides and ceilings.
                if (own == null || body.velocity.y > 0)
                    continue;
                foreach (Collider2D floor in colliders.Where(c => !c.isTrigger && c.attachedRigidbody != body))
                {
                    float top = floor.bounds.max.y;
                    if (top <= bottom + 1e-4f && own.Overlaps(floor.bounds))
                    {
                        body.position += new Vector2(0, top - own.bounds.min.y);
                        body.velocity = new Vector2(body.velocity.x, 0);
                    }
                }
            }

            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = a.attachedRigidbody, bodyB = b.attachedRigidbody;
                    if ((a.isTrigger || b.isTrigger) && (bodyA != null || bodyB != null) && bodyA != bodyB && a.Overlaps(b.bounds))
                        now.Add((a, b));
                }
            foreach (var pair in now.Where(p => !touching.Contains(p)).ToList())
                Message(pair, "OnTriggerEnter2D");
            foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
                Message(pair, "OnTriggerExit2D");
            touching = now;
            EndLostContacts();
        }

        /// <summary>Forgets the contacts of colliders destroyed, hidden or switched off, so that they meet anew.</summary>
        internal static void EndLostContacts() => touching.RemoveWhere(p => !p.a.Active || !p.b.Active);

        static void Message((Collider2D a, Collider2D b) pair, string message)
        {
            foreach (MonoBehaviour m in pair.a.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (pair.a.Active && pair.b.Active) Host.Send(m, message, pair.b);
            foreach (MonoBehaviour m in pair.b.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (pair.a.Active && pair.b.Active) Host.Send(m, message, pair.a);
        }
    }
}
