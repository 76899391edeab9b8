// Stand-in for the Unity engine's scripting API (UnityEngine), which runs only inside Unity: the members that the
// game's scripts call, and Engine, which plays the engine's part (frames, Invoke and delayed Destroy, trigger contacts).
// Positions add up through parents; rotation and scale do not, and no physics moves a body by itself.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) => obj != null && !obj.destroyed;

        /// <summary>
        /// This stub accepts only GameObjects, where Unity's Destroy takes any Object, including a
        /// single component; a zero delay takes effect only at the next Engine.Step.
        /// </summary>
        public static void Destroy(GameObject obj, float t = 0) => Engine.Later(t, () => Engine.Kill(obj));

        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Call(component, "Awake");
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Engine.Later(time, () => { if (this) Engine.Call(this, methodName); });
    }

    public class Transform : Component
    {
        Vector3 localPosition;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        /// <summary>
        /// This is a plain field that keeps every angle added to it, such as 450, whereas Unity's
        /// getter returns the angle wrapped into 0 to 360.
        /// </summary>
        public Vector3 eulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform p)
        {
            var world = position;
            parent?.children.Remove(this);
            parent = p;
            p.children.Add(this);
            position = world;
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// This moves along the world axes and ignores the transform's own rotation, unlike Unity's
        /// default Translate, which moves in the transform's own space.
        /// </summary>
        public void Translate(float x, float y, float z) => localPosition += new Vector3(x, y, z);

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D { }

    public class CircleCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1;
        public Vector2 velocity;

        // The force acts at once, as an impulse on a body of unit mass.
        public void AddForceAtPosition(Vector2 force, Vector2 position) => velocity += force;
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play() => isPlaying = true;
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;

        public void SetTrigger(string name) => parameters[name] = true;

        public bool GetBool(string name) => parameters.TryGetValue(name, out var value) && value;
    }

    public record struct Vector2(float x, float y)
    {
        public static float Distance(Vector2 a, Vector2 b) => MathF.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:0.##}, {y:0.##})";
    }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble never reaches 1, so maxInclusive itself is never returned, while Unity's
        /// float Range can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)random.NextDouble() * (maxInclusive - minInclusive);
    }

    // The engine's own part, which the start and the tests drive in its place.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<(double due, Action act)> timers = new List<(double, Action)>();
        static double now;

        // One frame of the given length: Start before a behaviour's first Update, Update on the enabled ones,
        // then the Invoke calls and delayed Destroys that have come due, in the order they fall due.
        public static void Step(float seconds)
        {
            Time.deltaTime = seconds;
            now += seconds;
            foreach (var behaviour in objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>().ToList()))
            {
                if (!behaviour || !behaviour.enabled) continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            while (timers.Count > 0 && timers[0].due <= now)
            {
                var act = timers[0].act;
                timers.RemoveAt(0);
                act();
            }
        }

        // Two colliders touch: each side's behaviours get OnTriggerEnter2D, while both colliders are enabled and alive.
        public static void Contact(Collider2D a, Collider2D b)
        {
            // Unity raises trigger events only when one collider is a trigger and a Rigidbody2D is
            // involved; this stub needs neither.
            if (!a || !b || !a.enabled || !b.enabled) return;
            foreach (var behaviour in a.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, "OnTriggerEnter2D", b);
            foreach (var behaviour in b.gameObject.components.OfType<MonoBehaviour>().ToList()) Call(behaviour, "OnTriggerEnter2D", a);
        }

        internal static void Later(float delay, Action act)
        {
            var due = now + delay;
            timers.Insert(timers.Count(t => t.due <= due), (due, act));
        }

        internal static void Kill(GameObject obj)
        {
            if (!obj) return;
            foreach (var component in obj.components)
            {
                Call(component, "OnDestroy");
                component.destroyed = true;
            }
            obj.destroyed = true;
            objects.Remove(obj);
            foreach (var child in obj.transform.children.ToList()) Kill(child.gameObject);
        }

        internal static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // No scene files here: loading one only ends every object that DontDestroyOnLoad does not keep.
        public static void LoadScene(string sceneName)
        {
            foreach (var obj in Engine.objects.Where(o => !o.kept && o.transform.parent == null).ToList()) Engine.Kill(obj);
        }
    }
}

// Only the scripts' using directives name these.
namespace UnityEngine.UI { }

namespace UnityEngine.SocialPlatforms.GameCenter { }
