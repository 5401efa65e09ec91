// Stand-in for the Unity engine: plain 2D physics with axis-aligned boxes only. Bodies fall,
// move by their velocity, are pushed out of solid boxes that have no dynamic body, and report
// trigger and collision contacts to the scripts of both objects.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints2D
    {
        None = 0,
        FreezePositionX = 1,
        FreezePositionY = 2,
        FreezeRotation = 4
    }

    public enum ForceMode2D
    {
        Force,
        Impulse
    }

    public struct LayerMask
    {
        public int value;

        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int bits) => new LayerMask { value = bits };
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float angularVelocity;
        public bool isKinematic;
        public float gravityScale = 1f;
        public RigidbodyConstraints2D constraints;

        internal bool Dynamic => !isKinematic;

        /// <summary>
        /// Mass is not modelled: Force adds the force times the fixed step and Impulse adds the
        /// force itself to velocity, which matches Unity only for a body of mass 1, since Unity
        /// divides both by the body's mass.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            velocity += mode == ForceMode2D.Impulse ? force : force * Time.fixedDeltaTime;
        }

        public void AddTorque(float torque)
        {
            angularVelocity += torque * Time.fixedDeltaTime;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Vector2 HalfSize => Vector2.zero;
        internal Vector2 Min => (Vector2)transform.position - HalfSize;
        internal Vector2 Max => (Vector2)transform.position + HalfSize;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        /// <summary>
        /// The box has no offset and ignores the transform's rotation, so it always stays
        /// axis-aligned around the position, whereas Unity offsets and rotates a BoxCollider2D.
        /// </summary>
        internal override Vector2 HalfSize => new Vector2(size.x * Math.Abs(transform.localScale.x), size.y * Math.Abs(transform.localScale.y)) / 2f;
    }

    public class Collision2D
    {
        public Collider2D collider { get; }
        public GameObject gameObject => collider.gameObject;

        internal Collision2D(Collider2D other) { collider = other; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public float distance { get; internal set; }

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public class PlatformEffector2D : Behaviour
    {
        public float rotationalOffset;
    }

    public static class Physics2D
    {
        const float Skin = 0.01f;

        public static Vector2 gravity = new Vector2(0, -9.81f);

        internal static readonly HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() =>
            Engine.Active<Collider2D>().Where(c => c.enabled).ToList();

        static bool InMask(Collider2D c, int mask) => (mask & (1 << c.gameObject.layer)) != 0;

        /// <summary>A collider on a layer in the mask that the circle touches, else null.</summary>
        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
        {
            return Colliders().FirstOrDefault(c =>
            {
                if (!InMask(c, layerMask))
                {
                    return false;
                }
                float dx = Math.Max(Math.Max(c.Min.x - point.x, point.x - c.Max.x), 0f);
                float dy = Math.Max(Math.Max(c.Min.y - point.y, point.y - c.Max.y), 0f);
                return dx * dx + dy * dy <= radius * radius;
            });
        }

        /// <summary>The nearest collider on a layer in the mask along the ray; a ray that starts inside a box hits it at 0.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            direction.Normalize();
            RaycastHit2D best = new RaycastHit2D();
            foreach (Collider2D c in Colliders().Where(c => InMask(c, layerMask)))
            {
                float enter = 0f, exit = distance;
                bool miss = false;
                for (int axis = 0; axis < 2 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                    float lo = axis == 0 ? c.Min.x : c.Min.y, hi = axis == 0 ? c.Max.x : c.Max.y;
                    if (Math.Abs(d) < 1e-7f)
                    {
                        miss = o < lo || o > hi;
                        continue;
                    }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                    miss = enter > exit;
                }
                if (!miss && (best.collider == null || enter < best.distance))
                {
                    best = new RaycastHit2D { collider = c, distance = enter };
                }
            }
            return best;
        }

        static Vector2 Overlap(Collider2D a, Collider2D b) =>
            new Vector2(Math.Min(a.Max.x, b.Max.x) - Math.Max(a.Min.x, b.Min.x), Math.Min(a.Max.y, b.Max.y) - Math.Max(a.Min.y, b.Min.y));

        internal static void Step(float dt)
        {
            List<Rigidbody2D> bodies = Engine.Active<Rigidbody2D>().ToList();
            foreach (Rigidbody2D rb in bodies)
            {
                if (rb.Dynamic)
                {
                    rb.velocity += gravity * rb.gravityScale * dt;
                }
                Vector2 move = rb.velocity * dt;
                if ((rb.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) { move.x = 0; rb.velocity.x = 0; }
                if ((rb.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) { move.y = 0; rb.velocity.y = 0; }
                rb.transform.position += (Vector3)move;
                if ((rb.constraints & RigidbodyConstraints2D.FreezeRotation) == 0 && rb.angularVelocity != 0f)
                {
                    rb.transform.Rotate(new Vector3(0, 0, rb.angularVelocity * dt));
                }
            }

            List<Collider2D> colliders = Colliders();
            List<Collider2D> walls = colliders.Where(c => !c.isTrigger && !(c.GetComponent<Rigidbody2D>()?.Dynamic ?? false)).ToList();
            foreach (Rigidbody2D rb in bodies.Where(b => b.Dynamic))
            {
                foreach (Collider2D box in colliders.Where(c => c.gameObject == rb.gameObject && !c.isTrigger))
                {
                    foreach (Collider2D wall in walls.Where(c => c.gameObject != rb.gameObject))
                    {
                        Vector2 o = Overlap(box, wall);
                        if (o.x <= 0f || o.y <= 0f)
                        {
                            continue;
                        }
                        Vector3 p = rb.transform.position, w = wall.transform.position;
                        if (o.x < o.y)
                        {
                            float side = p.x < w.x ? -1f : 1f;
                            rb.transform.position = p + new Vector3(side * o.x, 0);
                            if (rb.velocity.x * side < 0f) rb.velocity.x = 0f;
                        }
                        else
                        {
                            float side = p.y < w.y ? -1f : 1f;
                            rb.transform.position = p + new Vector3(0, side * o.y);
                            if (rb.velocity.y * side < 0f) rb.velocity.y = 0f;
                        }
                    }
                }
            }

            UpdateContacts(colliders);
        }

        static void UpdateContacts(List<Collider2D> colliders)
        {
            HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector2 o = Overlap(a, b);
                    // Any pair where either side has a Rigidbody2D is reported, kinematic bodies
                    // included, so a kinematic body touching a solid collider without a body gets
                    // collision messages here; by default Unity sends none for such a pair.
                    if (a.gameObject != b.gameObject && o.x > -Skin && o.y > -Skin
                        && (a.GetComponent<Rigidbody2D>() != null || b.GetComponent<Rigidbody2D>() != null))
                    {
                        now.Add((a, b));
                    }
                }
            }
            // No Exit message is sent for a pair whose collider was destroyed or whose object went
            // inactive, whereas Unity by default still calls the Exit callbacks in that case.
            List<(Collider2D, Collider2D)> ended = contacts.Where(p => !now.Contains(p) && !p.Item1.destroyed && !p.Item2.destroyed
                && p.Item1.gameObject.activeInHierarchy && p.Item2.gameObject.activeInHierarchy).ToList();
            List<(Collider2D, Collider2D)> started = now.Where(p => !contacts.Contains(p)).ToList();
            contacts.Clear();
            contacts.UnionWith(now);
            foreach ((Collider2D a, Collider2D b) in ended)
            {
                Tell(a, b, "Exit2D");
            }
            foreach ((Collider2D a, Collider2D b) in started)
            {
                Tell(a, b, "Enter2D");
            }
        }

        /// <summary>Sends the trigger or collision message to the scripts of both objects, each told of the other.</summary>
        static void Tell(Collider2D a, Collider2D b, string phase)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            foreach ((Collider2D self, Collider2D other) in new[] { (a, b), (b, a) })
            {
                foreach (MonoBehaviour m in self.gameObject.GetComponents<MonoBehaviour>())
                {
                    if (!m.destroyed)
                    {
                        m.Send(trigger ? "OnTrigger" + phase : "OnCollision" + phase, trigger ? (object)other : new Collision2D(other));
                    }
                }
            }
        }
    }
}
