// Stand-in for the Unity engine: 2D bodies, colliders seen as their bounding boxes, contacts, and the
// orthographic camera.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's 2D physics and camera: each Step moves bodies under gravity and pushes them
    /// out of body-less solid colliders as axis-aligned boxes, then sends enter and exit messages
    /// through Host by comparing this step's touching pairs with the last step's; Raycast and the
    /// camera map points between screen and world.
    /// </summary>
    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force / mass;
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        internal virtual Rect Shape => new Rect();

        internal Rect Box
        {
            get
            {
                var s = Shape;
                var p = transform.position;
                return new Rect(s.x + p.x, s.y + p.y, s.width, s.height);
            }
        }

        /// <summary>The body on this object or its parent, if any.</summary>
        internal Rigidbody2D Body => GetComponent<Rigidbody2D>() ?? transform.parent?.GetComponent<Rigidbody2D>();
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override Rect Shape => new Rect(-size.x / 2, -size.y / 2, size.x, size.y);
    }

    public class PolygonCollider2D : Collider2D
    {
        public Vector2[] points = new Vector2[0];
        /// <summary>
        /// The index is ignored and the path replaces all points; Unity keeps a separate point list
        /// for each path index.
        /// </summary>
        public void SetPath(int index, Vector2[] path) => points = path;

        internal override Rect Shape
        {
            get
            {
                if (points.Length == 0) return new Rect();
                float x = points.Min(p => p.x), y = points.Min(p => p.y);
                return new Rect(x, y, points.Max(p => p.x) - x, points.Max(p => p.y) - y);
            }
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Transform transform => collider?.transform;
        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    public static class Physics2D
    {
        static Dictionary<(Collider2D, Collider2D), bool> touching = new Dictionary<(Collider2D, Collider2D), bool>();

        static List<Collider2D> Colliders() =>
            Host.Active().SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToList();

        /// <summary>The first collider whose shape holds origin; callers pass a zero or forward direction.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) =>
            new RaycastHit2D { collider = Colliders().FirstOrDefault(c => c.Box.Contains(origin)) };

        /// <summary>
        /// Gravity and motion for each body, its solid colliders pushed out of body-less solid ones along the
        /// axis of least overlap; then enter and exit messages for the pairs that start or stop touching.
        /// </summary>
        internal static void Step()
        {
            float dt = Time.deltaTime;
            var colliders = Colliders();
            foreach (var body in Host.Active().Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null))
            {
                body.velocity += new Vector2(0, -9.81f * dt);
                body.transform.position += (Vector3)(body.velocity * dt);
                foreach (var own in colliders.Where(c => !c.isTrigger && c.Body == body))
                    foreach (var wall in colliders.Where(c => !c.isTrigger && c.Body == null))
                    {
                        Rect a = own.Box, b = wall.Box;
                        float overlapX = System.Math.Min(a.xMax, b.xMax) - System.Math.Max(a.x, b.x);
                        float overlapY = System.Math.Min(a.yMax, b.yMax) - System.Math.Max(a.y, b.y);
                        if (overlapX <= 0 || overlapY <= 0) continue;
                        if (overlapX < overlapY)
                        {
                            body.transform.position += new Vector3(a.x + a.xMax < b.x + b.xMax ? -overlapX : overlapX, 0);
                            body.velocity.x = 0;
                        }
                        else
                        {
                            body.transform.position += new Vector3(0, a.y + a.yMax < b.y + b.yMax ? -overlapY : overlapY);
                            body.velocity.y = 0;
                        }
                    }
            }

            var now = new Dictionary<(Collider2D, Collider2D), bool>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Rigidbody2D bodyA = a.Body, bodyB = b.Body;
                    if (bodyA == null && bodyB == null || bodyA == bodyB || !Touching(a.Box, b.Box)) continue;
                    bool solid = !a.isTrigger && !b.isTrigger;
                    now[(a, b)] = solid;
                    if (touching.ContainsKey((a, b))) continue;
                    if (solid)
                    {
                        Host.SendTo(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Host.SendTo(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                    else
                    {
                        Host.SendTo(a.gameObject, "OnTriggerEnter2D", b);
                        Host.SendTo(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            // Only solid pairs get exit messages here; Unity also sends OnTriggerExit2D when
            // trigger pairs separate.
            foreach (var pair in touching.Where(p => p.Value && !now.ContainsKey(p.Key)))
            {
                var (a, b) = pair.Key;
                if (a == null || b == null) continue;
                Host.SendTo(a.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = b.gameObject });
                Host.SendTo(b.gameObject, "OnCollisionExit2D", new Collision2D { gameObject = a.gameObject });
            }
            touching = now;
        }

        /// <summary>Boxes that overlap or meet within 0.01.</summary>
        static bool Touching(Rect a, Rect b) =>
            a.x <= b.xMax + 0.01f && b.x <= a.xMax + 0.01f && a.y <= b.yMax + 0.01f && b.y <= a.yMax + 0.01f;
    }

    /// <summary>Orthographic: orthographicSize is half the visible height in world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5, nearClipPlane = 0.3f;

        public static Camera main => Host.Active().Where(o => o.tag == "MainCamera")
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2 * orthographicSize / Screen.height;
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, c.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane)), Vector3.forward);
    }
}
