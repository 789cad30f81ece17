// Stand-in for Unity's 2D physics: box colliders, a point raycast, trigger and collision
// messages from overlapping boxes, and rigid bodies falling under gravity. No collision response.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        /// <summary>The box, in world units around the object's position.</summary>
        public Vector2 size = new Vector2(1f, 1f);
        public Vector2 offset;

        internal bool Contains(Vector3 point)
        {
            Vector3 c = transform.position + (Vector3)offset;
            return Mathf.Abs(point.x - c.x) <= size.x / 2f && Mathf.Abs(point.y - c.y) <= size.y / 2f;
        }

        internal bool Overlaps(Collider2D other)
        {
            Vector3 a = transform.position + (Vector3)offset;
            Vector3 b = other.transform.position + (Vector3)other.offset;
            return Mathf.Abs(a.x - b.x) < (size.x + other.size.x) / 2f && Mathf.Abs(a.y - b.y) < (size.y + other.size.y) / 2f;
        }
    }

    public class BoxCollider2D : Collider2D
    {
    }

    /// <summary>
    /// In this stub a PolygonCollider2D is tested as the same axis-aligned box as any Collider2D,
    /// unlike Unity, where it follows its polygon's points.
    /// </summary>
    public class PolygonCollider2D : Collider2D
    {
    }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float mass = 1f;
        public float gravityScale = 1f;

        /// <summary>A force applied over one fixed step.</summary>
        public void AddForce(Vector2 force)
        {
            velocity = velocity + force * (Time.fixedDeltaTime / mass);
        }
    }

    public class Collision2D
    {
        public Collider2D collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform { get { return collider != null ? collider.transform : null; } }
    }

    public struct Ray
    {
        public Vector3 origin;

        public Ray(Vector3 origin) { this.origin = origin; }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0f, -9.81f);

        static HashSet<KeyValuePair<Collider2D, Collider2D>> _contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();

        internal static void Reset()
        {
            _contacts = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
        }

        /// <summary>The enabled collider of an active object whose box holds the point, nearest the
        /// camera (lowest z) first.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            RaycastHit2D hit = new RaycastHit2D();
            // Direction and distance are ignored here, since the stub only asks whether the origin
            // lies inside a box, unlike Unity, which casts along the direction up to the distance.
            foreach (Collider2D c in Engine.FindActive<Collider2D>())
            {
                if (c.Contains(origin) && (hit.collider == null || c.transform.position.z < hit.collider.transform.position.z))
                {
                    hit.collider = c;
                }
            }
            return hit;
        }

        /// <summary>One fixed step: bodies fall, then overlaps are compared with the last step's.</summary>
        internal static void Step()
        {
            float dt = Time.fixedDeltaTime;
            foreach (Rigidbody2D body in Engine.FindActive<Rigidbody2D>())
            {
                if (!body.isKinematic)
                {
                    body.velocity = body.velocity + gravity * (body.gravityScale * dt);
                    body.transform.position = body.transform.position + (Vector3)(body.velocity * dt);
                }
            }

            List<Collider2D> colliders = Engine.FindActive<Collider2D>();
            HashSet<KeyValuePair<Collider2D, Collider2D>> now = new HashSet<KeyValuePair<Collider2D, Collider2D>>();
            for (int i = 0; i < colliders.Count; i++)
            {
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i];
                    Collider2D b = colliders[j];
                    if (!ReferenceEquals(a.gameObject, b.gameObject) && a.Overlaps(b))
                    {
                        KeyValuePair<Collider2D, Collider2D> pair = new KeyValuePair<Collider2D, Collider2D>(a, b);
                        if (!_contacts.Contains(pair))
                        {
                            pair = new KeyValuePair<Collider2D, Collider2D>(b, a);
                        }
                        now.Add(pair);
                    }
                }
            }
            HashSet<KeyValuePair<Collider2D, Collider2D>> before = _contacts;
            _contacts = now;
            foreach (KeyValuePair<Collider2D, Collider2D> pair in now)
            {
                bool trigger = pair.Key.isTrigger || pair.Value.isTrigger;
                if (!before.Contains(pair))
                {
                    Tell(pair, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D", trigger);
                }
                else if (trigger)
                {
                    Tell(pair, "OnTriggerStay2D", true);
                }
            }
            // Only pairs with a trigger get an exit message, and collision pairs never get a stay
            // message, unlike Unity, which also sends OnCollisionStay2D and OnCollisionExit2D.
            foreach (KeyValuePair<Collider2D, Collider2D> pair in before)
            {
                if (!now.Contains(pair) && (pair.Key.isTrigger || pair.Value.isTrigger))
                {
                    Tell(pair, "OnTriggerExit2D", true);
                }
            }
        }

        static void Tell(KeyValuePair<Collider2D, Collider2D> pair, string message, bool trigger)
        {
            Tell(pair.Key, pair.Value, message, trigger);
            Tell(pair.Value, pair.Key, message, trigger);
        }

        static void Tell(Collider2D self, Collider2D other, string message, bool trigger)
        {
            if (self.destroyed || other.destroyed || !self.gameObject.activeInHierarchy)
            {
                return;
            }
            object arg = other;
            if (!trigger)
            {
                Collision2D collision = new Collision2D();
                collision.collider = other;
                arg = collision;
            }
            Engine.Send(self.gameObject, message, arg);
        }
    }
}
