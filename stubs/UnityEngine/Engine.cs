// A stand-in for the Unity engine (namespace UnityEngine): objects, components, the frame, the 2D ray test.
// Nothing is drawn and no physics runs beyond Physics2D.Raycast.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            PlayerLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour) PlayerLoop.Call(component, "Awake");
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public static GameObject Find(string name) => PlayerLoop.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var component = t.GetComponent<T>();
                if (component != null) return component;
            }
            return default;
        }
    }

    public class Transform : Component
    {
        internal Vector3 localPosition;
        public Vector3 up = Vector3.up;
        public Transform parent { get; private set; }

        /// <summary>
        /// Position is only the sum of the parents' offsets. The stub applies no parent rotation or
        /// scale, unlike Unity.
        /// </summary>
        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            var world = position;
            parent = newParent;
            position = world;
        }

        /// <summary>
        /// Empty in this stub; Unity moves the transform to the end of its parent's child list.
        /// </summary>
        public void SetAsLastSibling() { }
    }

    public class RectTransform : Transform
    {
        /// <summary>
        /// Treated as the local position in this stub, with no anchors or pivot as in Unity.
        /// </summary>
        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class Canvas : Component
    {
        public float scaleFactor = 1f;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { routine = routine };
            PlayerLoop.coroutines.Add(coroutine);
            coroutine.Step();
            return coroutine;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal float wait;

        internal void Step()
        {
            if (!routine.MoveNext()) PlayerLoop.coroutines.Remove(this);
            else wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The engine's frame: Start once, then Update of each behaviour of an active object, then the coroutines whose wait is over.
    public static class PlayerLoop
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            var behaviours = objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started).ToList())
            {
                b.started = true;
                Call(b, "Start");
            }
            foreach (var b in behaviours) Call(b, "Update");
            foreach (var c in coroutines.ToList())
                if ((c.wait -= Time.deltaTime) <= 0f) c.Step();
        }

        internal static void Call(object target, string method) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

        internal static void Clear()
        {
            objects.Clear();
            coroutines.Clear();
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1f;
    }

    public class Collider2D : Component { }

    // A box of the given size, centred on its object's position.
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);

        // Where the ray enters the box, along its unit direction; -1 when it misses.
        internal float Enter(Vector2 origin, Vector2 direction)
        {
            Vector2 centre = transform.position;
            float near = 0f, far = float.PositiveInfinity;
            bool hit = Slab(origin.x, direction.x, centre.x, size.x, ref near, ref far)
                && Slab(origin.y, direction.y, centre.y, size.y, ref near, ref far);
            return hit && near <= far ? near : -1f;
        }

        static bool Slab(float origin, float direction, float centre, float size, ref float near, ref float far)
        {
            float low = centre - size / 2f, high = centre + size / 2f;
            if (direction == 0f) return origin >= low && origin <= high;
            float t1 = (low - origin) / direction, t2 = (high - origin) / direction;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return true;
        }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = new RaycastHit2D();
            float length = MathF.Sqrt(direction.x * direction.x + direction.y * direction.y), nearest = distance;
            var unit = direction / length;
            foreach (var o in PlayerLoop.objects.Where(o => o.activeSelf && (layerMask & 1 << o.layer) != 0))
                foreach (var box in o.components.OfType<BoxCollider2D>())
                {
                    float t = box.Enter(origin, unit);
                    if (t >= 0f && t <= nearest)
                    {
                        nearest = t;
                        hit.collider = box;
                    }
                }
            return hit;
        }
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask mask) => mask.value;
        public static implicit operator LayerMask(int value) => new LayerMask { value = value };
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color blue => new Color(0f, 0f, 1f);
        public static Color green => new Color(0f, 1f, 0f);
        public static Color yellow => new Color(1f, 0.92f, 0.016f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static event Action quitting;
        /// <summary>
        /// Only raises quitting in this stub; a built Unity player also closes.
        /// </summary>
        public static void Quit() => quitting?.Invoke();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
