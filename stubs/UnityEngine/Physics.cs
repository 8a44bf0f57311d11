// Stand-in for the Unity engine's 2D physics and camera: bodies move by their velocity each fixed
// step, axis-aligned box triggers report entering, and a zero-length ray finds the box under a
// point. A plain replacement for the engine's physics, not the engine.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
        internal virtual bool Contains(Vector2 point) => false;
        internal virtual bool Overlaps(Collider2D other) => false;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal (float left, float bottom, float right, float top) Bounds
        {
            get
            {
                var center = transform.position;
                return (center.x - size.x / 2, center.y - size.y / 2, center.x + size.x / 2, center.y + size.y / 2);
            }
        }

        internal override bool Contains(Vector2 point)
        {
            var b = Bounds;
            return point.x >= b.left && point.x <= b.right && point.y >= b.bottom && point.y <= b.top;
        }

        internal override bool Overlaps(Collider2D other)
        {
            if (!(other is BoxCollider2D box)) return false;
            var a = Bounds;
            var b = box.Bounds;
            return a.left < b.right && b.left < a.right && a.bottom < b.top && b.bottom < a.top;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance) =>
            new RaycastHit2D { collider = Colliders(PlayerLoop.ActiveObjects()).FirstOrDefault(c => c.Contains(origin)) };

        static IEnumerable<Collider2D> Colliders(IEnumerable<GameObject> objects) =>
            objects.SelectMany(g => g.components.OfType<Collider2D>());

        /// <summary>Moves each body by its velocity and sends OnTriggerEnter2D to both sides of a new overlap.</summary>
        internal static void Step(List<GameObject> objects)
        {
            var bodies = objects.SelectMany(g => g.components.OfType<Rigidbody2D>()).ToList();
            foreach (var body in bodies)
                body.transform.position += (Vector3)body.velocity * PlayerLoop.FixedStep;
            var colliders = Colliders(objects).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            foreach (var mover in Colliders(bodies.Select(body => body.gameObject)))
                foreach (var other in colliders)
                    if (other.gameObject != mover.gameObject && mover.Overlaps(other) && now.Add((mover, other)) && !touching.Contains((mover, other)))
                    {
                        foreach (var script in mover.gameObject.GetComponents<MonoBehaviour>()) PlayerLoop.Send(script, "OnTriggerEnter2D", other);
                        foreach (var script in other.gameObject.GetComponents<MonoBehaviour>()) PlayerLoop.Send(script, "OnTriggerEnter2D", mover);
                    }
            touching = now;
        }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get; } = new Camera();
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }
}
