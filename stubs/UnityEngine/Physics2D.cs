// A plain stand-in for the engine's 2D physics: only the members that src/ calls. Bodies have mass 1
// and no gravity; circles and boxes touch; a body bounces off solid colliders without loss.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        public float drag;
        [NonSerialized] internal Vector2 _force;

        /// <summary>The object's world position.</summary>
        public Vector2 position
        {
            get { return transform.position; }
            set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
        }

        public void AddForce(Vector2 force) { AddForce(force, ForceMode2D.Force); }

        /// <summary>A force acts over the next step; an impulse changes the velocity at once.</summary>
        public void AddForce(Vector2 force, ForceMode2D mode)
        {
            if (isKinematic)
                return;
            if (mode == ForceMode2D.Impulse)
                velocity += force;
            else
                _force += force;
        }

        /// <summary>A force given in the body's own axes.</summary>
        public void AddRelativeForce(Vector2 force) { AddForce(transform.rotation * force); }

        /// <summary>Stops the body: its velocity and pending force are dropped.</summary>
        public void Sleep()
        {
            velocity = Vector2.zero;
            _force = Vector2.zero;
        }

        /// <summary>The body moves again at its next force; nothing is kept while it sleeps.</summary>
        public void WakeUp() { }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public class Collision2D
    {
        internal Collision2D(Collider2D other) { collider = other; }

        public Collider2D collider { get; private set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    /// <summary>
    /// The simulation step. Each moving (non-kinematic) body is slowed by its drag and moved in
    /// small sub-steps; its colliders are checked against every other active collider. A trigger
    /// overlap sends OnTriggerEnter2D, then OnTriggerStay2D, then OnTriggerExit2D to both objects;
    /// a new overlap of solid colliders sends OnCollisionEnter2D to both and bounces the body.
    /// </summary>
    public static class Physics2D
    {
        /// <summary>
        /// Solid colliders count as touching while they are up to this gap apart, far more than
        /// Unity's default contact offset of 0.01. So bodies here push apart and bounce before they
        /// meet.
        /// </summary>
        const float Skin = 0.5f;
        static HashSet<(Collider2D, Collider2D)> _contacts = new HashSet<(Collider2D, Collider2D)>();

        internal static void Step(float dt)
        {
            var live = Engine._objects.Where(Alive).ToList();
            var colliders = live.SelectMany(o => o._components.OfType<Collider2D>()).Where(c => c.enabled).ToList();
            var bodies = live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToList();
            var touched = new HashSet<(Collider2D, Collider2D)>();
            var moved = new HashSet<GameObject>();
            foreach (var body in bodies)
            {
                var force = body._force;
                body._force = Vector2.zero;
                if (body.isKinematic || !Alive(body.gameObject))
                    continue;
                moved.Add(body.gameObject);
                body.velocity = (body.velocity + force * dt) * (1f / (1f + dt * body.drag));
                var own = colliders.Where(c => c.gameObject == body.gameObject).ToList();
                if (own.Count == 0)
                {
                    body.position += body.velocity * dt;
                    continue;
                }
                float reach = own.Min(c => Math.Max(Reach(c), 1f));
                int steps = Math.Clamp((int)MathF.Ceiling(body.velocity.magnitude * dt / (reach / 2)), 1, 100);
                for (int s = 0; s < steps && !body.isKinematic && Alive(body.gameObject); s++)
                {
                    body.position += body.velocity * (dt / steps);
                    foreach (var a in own)
                        foreach (var b in colliders)
                        {
                            if (b.gameObject == body.gameObject || moved.Contains(b.gameObject) && b.gameObject.GetComponent<Rigidbody2D>() != body
                                || !Alive(a.gameObject) || !Alive(b.gameObject) || body.isKinematic)
                                continue;
                            Touch(body, a, b, touched);
                        }
                }
            }
            // Only triggers get exit and stay messages. Solid contacts never send
            // OnCollisionStay2D or OnCollisionExit2D here, while Unity sends both.
            foreach (var pair in _contacts.Where(p => !touched.Contains(p)).ToList())
            {
                if (pair.Item1.isTrigger || pair.Item2.isTrigger)
                {
                    SendIfAlive(pair.Item1.gameObject, "OnTriggerExit2D", pair.Item2);
                    SendIfAlive(pair.Item2.gameObject, "OnTriggerExit2D", pair.Item1);
                }
            }
            foreach (var pair in touched.Where(p => _contacts.Contains(p) && (p.Item1.isTrigger || p.Item2.isTrigger)).ToList())
            {
                SendIfAlive(pair.Item1.gameObject, "OnTriggerStay2D", pair.Item2);
                SendIfAlive(pair.Item2.gameObject, "OnTriggerStay2D", pair.Item1);
            }
            _contacts = touched;
        }

        static void Touch(Rigidbody2D body, Collider2D a, Collider2D b, HashSet<(Collider2D, Collider2D)> touched)
        {
            bool trigger = a.isTrigger || b.isTrigger;
            if (!Overlap(a, b, out var normal, out var depth) || depth <= (trigger ? 0 : -Skin))
                return;
            var key = (a, b);
            bool isNew = !_contacts.Contains(key) && !touched.Contains(key);
            touched.Add(key);
            if (trigger)
            {
                if (isNew)
                {
                    Engine.Send(a.gameObject, "OnTriggerEnter2D", b);
                    SendIfAlive(b.gameObject, "OnTriggerEnter2D", a);
                }
                return;
            }
            if (depth > 0)
                body.position += normal * depth;
            float along = Vector2.Dot(body.velocity, normal);
            // Reflecting the whole normal speed acts like full bounciness. Unity's default
            // material has none, so there the body would stop along the normal instead.
            if (along < 0)
                body.velocity -= normal * (2 * along);
            if (isNew)
            {
                Engine.Send(a.gameObject, "OnCollisionEnter2D", new Collision2D(b));
                SendIfAlive(b.gameObject, "OnCollisionEnter2D", new Collision2D(a));
            }
        }

        static bool Alive(GameObject go) { return go.isLive && go.activeInHierarchy; }

        static void SendIfAlive(GameObject go, string message, object argument)
        {
            if (Alive(go))
                Engine.Send(go, message, argument);
        }

        static float Scale(Collider2D c)
        {
            var s = c.transform.lossyScale;
            return Math.Max(Math.Abs(s.x), Math.Abs(s.y));
        }

        static float Reach(Collider2D c)
        {
            if (c is CircleCollider2D circle)
                return circle.radius * Scale(c);
            var box = (BoxCollider2D)c;
            var s = c.transform.lossyScale;
            return Math.Min(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y)) / 2;
        }

        /// <summary>
        /// The overlap of two colliders: how deep they are in each other (below zero: the gap
        /// between them) and the normal that pushes the first out of the second.
        /// </summary>
        static bool Overlap(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
        {
            normal = Vector2.zero;
            depth = 0;
            if (a is CircleCollider2D ca && b is CircleCollider2D cb)
            {
                Vector2 d = (Vector2)a.transform.position - (Vector2)b.transform.position;
                float dist = d.magnitude;
                normal = dist > 0 ? d / dist : new Vector2(0, 1);
                depth = ca.radius * Scale(a) + cb.radius * Scale(b) - dist;
                return true;
            }
            if (a is CircleCollider2D circle && b is BoxCollider2D box)
                return CircleBox(circle, box, out normal, out depth);
            if (a is BoxCollider2D box2 && b is CircleCollider2D circle2 && CircleBox(circle2, box2, out normal, out depth))
            {
                normal = -normal;
                return true;
            }
            // Two boxes never overlap here, so box against box gives no contact and no message.
            // Unity collides two boxes.
            return false;
        }

        static bool CircleBox(CircleCollider2D circle, BoxCollider2D box, out Vector2 normal, out float depth)
        {
            float r = circle.radius * Scale(circle);
            var s = box.transform.lossyScale;
            var half = new Vector2(Math.Abs(box.size.x * s.x) / 2, Math.Abs(box.size.y * s.y) / 2);
            var turn = box.transform.rotation;
            Vector2 local = Quaternion.Inverse(turn) * (circle.transform.position - box.transform.position);
            var nearest = new Vector2(Math.Clamp(local.x, -half.x, half.x), Math.Clamp(local.y, -half.y, half.y));
            Vector2 localNormal;
            if (nearest.x == local.x && nearest.y == local.y)
            {
                float px = half.x - Math.Abs(local.x), py = half.y - Math.Abs(local.y);
                localNormal = px < py ? new Vector2(local.x < 0 ? -1 : 1, 0) : new Vector2(0, local.y < 0 ? -1 : 1);
                depth = Math.Min(px, py) + r;
            }
            else
            {
                var d = local - nearest;
                float dist = d.magnitude;
                localNormal = d / dist;
                depth = r - dist;
            }
            normal = turn * localNormal;
            return true;
        }
    }
}
