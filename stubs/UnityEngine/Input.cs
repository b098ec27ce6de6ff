// Stand-in for the game engine's input, camera, screen and physics, written for this project: the host
// sets the pointer, keys and axes; the engine sends the mouse and UI events, moves bodies and reports
// trigger entries. No real device or physics engine is behind it.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    public static partial class Engine
    {
        static readonly List<KeyCode> keysQueued = new List<KeyCode>();
        static GameObject pressed;
        static Button pressedButton;
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        /// <summary>Moves the pointer to a screen position, held down or not, for the next frame.</summary>
        public static void Pointer(Vector2 screen, bool held)
        {
            Input.mousePosition = screen;
            Input.held = held;
        }
        /// <summary>Presses a key for the next frame.</summary>
        public static void Key(KeyCode key) => keysQueued.Add(key);
        public static void Axis(string name, float value) => Input.axes[name] = value;

        static void ResetInput()
        {
            Input.mousePosition = Vector3.zero; Input.held = Input.wasHeld = false; Input.multiTouchEnabled = true;
            Input.axes.Clear(); Input.keys.Clear(); keysQueued.Clear();
            Cursor.visible = true; pressed = null; pressedButton = null; touching.Clear(); Gizmos.spheres.Clear();
        }

        static void BeginInput()
        {
            Input.keys.Clear();
            Input.keys.AddRange(keysQueued);
            keysQueued.Clear();
        }

        static void EndInput() => Input.wasHeld = Input.held;

        /// <summary>Mouse events to the front collider under the pointer, pointer events and clicks to the UI.</summary>
        static void Pointing()
        {
            Vector2 at = Input.mousePosition;
            if (Input.GetMouseButtonDown(0))
            {
                pressed = FrontCollider(at);
                Notify(pressed, "OnMouseDown");
                var ui = FrontGraphic(at);
                if (ui != null)
                {
                    var data = new PointerEventData { position = at };
                    foreach (var h in Up(ui).SelectMany(g => g.components.OfType<IPointerDownHandler>()).Where(h => h is not Behaviour b || b.enabled))
                    {
                        h.OnPointerDown(data);
                        break;
                    }
                }
                pressedButton = ui == null ? null : Up(ui).Select(g => g.GetComponent<Button>()).FirstOrDefault(b => b != null);
            }
            else if (Input.GetMouseButton(0)) Notify(pressed, "OnMouseDrag");
            if (Input.GetMouseButtonUp(0))
            {
                if (pressed != null && FrontCollider(at) == pressed) Notify(pressed, "OnMouseUpAsButton");
                Notify(pressed, "OnMouseUp");
                var ui = FrontGraphic(at);
                var button = pressedButton;
                if (button != null && button.isActiveAndEnabled && button.interactable && ui != null && Up(ui).Contains(button.gameObject))
                    button.onClick.Invoke();
                pressed = null; pressedButton = null;
            }
        }

        static IEnumerable<GameObject> Up(GameObject g)
        {
            for (var t = g.transform; t != null; t = t.parent) yield return t.gameObject;
        }

        static void Notify(GameObject g, string message, object value = null, bool enabledOnly = true)
        {
            if (g == null) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
                if ((b.enabled || !enabledOnly) && !b.destroyed && g.activeInHierarchy) Call(b, message, value, value != null);
        }

        internal static IEnumerable<T> Enabled<T>() where T : Behaviour =>
            Live().SelectMany(g => g.components).OfType<T>().Where(c => c.enabled && !c.destroyed);

        /// <summary>The nearest enabled collider holding the world point under the screen position.</summary>
        static GameObject FrontCollider(Vector2 screen)
        {
            var cam = Camera.main;
            if (cam == null) return null;
            Vector3 p = cam.ScreenToWorldPoint(screen);
            return Enabled<Collider>().Select(c => (c.bounds, c.gameObject)).Concat(Enabled<Collider2D>().Select(c => (c.bounds, c.gameObject)))
                .Where(c => c.bounds.Contains(p)).OrderBy(c => c.bounds.min.z).Select(c => c.gameObject).FirstOrDefault();
        }

        /// <summary>The front-most UI graphic that takes rays under the screen position.</summary>
        static GameObject FrontGraphic(Vector2 screen) =>
            Enabled<Graphic>().Where(g => g.raycastTarget && ((RectTransform)g.transform).Holds(screen)).Select(g => g.gameObject).LastOrDefault();

        /// <summary>Moves bodies one step and sends OnTriggerEnter2D to colliders that start to overlap.</summary>
        static void Simulate(float dt)
        {
            foreach (var g in Live().ToList())
            {
                foreach (var body in g.components.OfType<Rigidbody>())
                {
                    body.velocity += (body.force / body.mass + (body.useGravity ? Physics.gravity : Vector3.zero)) * dt;
                    body.force = Vector3.zero;
                    g.transform.position += body.velocity * dt;
                }
                foreach (var body in g.components.OfType<Rigidbody2D>())
                {
                    body.velocity += (body.force / body.mass + (Vector2)Physics.gravity * body.gravityScale) * dt;
                    body.force = Vector2.zero;
                    g.transform.position += (Vector3)(body.velocity * dt);
                    g.transform.localEulerAngles += new Vector3(0, 0, body.angularVelocity * dt);
                }
            }
            var all = Enabled<Collider2D>().ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                    if (all[i].bounds.Intersects(all[j].bounds)) now.Add((all[i], all[j]));
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                Notify(a.gameObject, "OnTriggerEnter2D", b, false);
                Notify(b.gameObject, "OnTriggerEnter2D", a, false);
            }
            touching.Clear();
            touching.UnionWith(now);
        }
    }

    public enum KeyCode { A, D, F, G, S }

    public static class Input
    {
        internal static bool held, wasHeld;
        internal static readonly List<KeyCode> keys = new List<KeyCode>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static Vector3 mousePosition { get; internal set; }
        public static bool multiTouchEnabled = true;
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && held && !wasHeld;
        public static bool GetMouseButtonUp(int button) => button == 0 && !held && wasHeld;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out var v) ? v : 0;
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Screen
    {
        public static int width { get; private set; } = 1080;
        public static int height { get; private set; } = 1920;
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    /// <summary>An orthographic camera looking along +z; its size is half the view's height in world units.</summary>
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main =>
            Engine.Live().Where(g => g.CompareTag("MainCamera")).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        Vector2 Half => new Vector2(orthographicSize * Screen.width / Screen.height, orthographicSize);
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            Vector3 p = transform.position;
            return new Vector3(p.x + (s.x / Screen.width * 2 - 1) * Half.x, p.y + (s.y / Screen.height * 2 - 1) * Half.y, p.z + s.z);
        }
        public Vector3 WorldToViewportPoint(Vector3 w)
        {
            Vector3 p = transform.position;
            return new Vector3(((w.x - p.x) / Half.x + 1) / 2, ((w.y - p.y) / Half.y + 1) / 2, w.z - p.z);
        }
        public Vector3 ScreenToViewportPoint(Vector3 s) => new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 v = WorldToViewportPoint(w);
            return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
        }
        public Ray ScreenPointToRay(Vector3 s) => new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
    }

    public class Collider : Behaviour
    {
        public virtual Bounds bounds => new Bounds(transform.position, Vector3.zero);
    }

    /// <summary>A box; when added beside a sprite it takes the sprite's size.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override void Added() { if (GetComponent<SpriteRenderer>()?.sprite is Sprite s) size = s.bounds.size + Vector3.forward * 0.2f; }
        public override Bounds bounds => new Bounds(transform.TransformPoint(center), Abs(Vector3.Scale(size, transform.lossyScale)));
        internal static Vector3 Abs(Vector3 v) => new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z));
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        public virtual Bounds bounds => new Bounds(transform.TransformPoint(offset), Vector3.zero);
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        internal override void Added() { if (GetComponent<SpriteRenderer>()?.sprite is Sprite s) size = s.bounds.size; }
        public override Bounds bounds => new Bounds(transform.TransformPoint(offset), BoxCollider.Abs(Vector3.Scale(size, transform.lossyScale)));
    }

    public class Rigidbody : Component
    {
        internal Vector3 force;
        public Vector3 velocity;
        public float mass = 1;
        public bool useGravity = true;
        public void AddForce(Vector3 f) => force += f;
    }

    public class Rigidbody2D : Component
    {
        internal Vector2 force;
        public Vector2 velocity;
        public float angularVelocity;
        public float mass = 1;
        public float gravityScale = 1;
        public void AddForce(Vector2 f) => force += f;
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform => collider != null ? collider.transform : null;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public Vector2 point;
        public Transform transform => collider != null ? collider.transform : null;
        public static bool operator ==(RaycastHit2D a, RaycastHit2D b) => a.collider == b.collider && a.point == b.point;
        public static bool operator !=(RaycastHit2D a, RaycastHit2D b) => !(a == b);
        public override bool Equals(object o) => o is RaycastHit2D h && h == this;
        public override int GetHashCode() => point.GetHashCode();
    }

    public struct LayerMask { public int value; }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>The first enabled box collider that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default;
            float best = maxDistance;
            foreach (var box in Engine.Enabled<BoxCollider>())
            {
                Bounds b = box.bounds;
                float near = 0, far = maxDistance;
                for (int axis = 0; axis < 3; axis++)
                {
                    float o = Get(ray.origin, axis), d = Get(ray.direction, axis), lo = Get(b.min, axis), hi = Get(b.max, axis);
                    if (Math.Abs(d) < 1e-6f) { if (o < lo || o > hi) near = float.MaxValue; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= best) { best = near; hit = new RaycastHit { collider = box, point = ray.origin + ray.direction * near }; }
            }
            return hit.collider != null;
        }
        static float Get(Vector3 v, int axis) => axis == 0 ? v.x : axis == 1 ? v.y : v.z;
    }

    public static class Physics2D
    {
        /// <summary>With a zero direction: the nearest enabled 2D collider holding the point.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var c = Engine.Enabled<Collider2D>().Where(c => c.bounds.Contains(origin)).OrderBy(c => c.bounds.center.z).FirstOrDefault();
            return c == null ? default : new RaycastHit2D { collider = c, point = origin };
        }
    }
}
