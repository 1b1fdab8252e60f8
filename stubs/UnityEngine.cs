// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement): the
// members the game's scripts call, plus Engine, the host's own calls (not Unity API) that run frames,
// load scenes and mark prefabs. No rendering, physics solver or sound output: the host (the example
// or a test) delivers contacts and taps.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public override string ToString() => name;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        // As in Unity, a destroyed object compares equal to null.
        static bool Gone(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Gone(a) ? Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Engine.Copy(original, position, rotation);
        public static void Destroy(Object obj, float t = 0f) => Engine.Destroy(obj, t);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool asset;
        internal readonly List<Component> components = new();
        public readonly Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(typeof(Transform));
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf { get; private set; } = true;
        public bool inScene => !destroyed && !asset && (transform.parent is null || transform.parent.gameObject.inScene);
        public bool activeInHierarchy => activeSelf && !destroyed && !asset && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public IReadOnlyList<Component> Components => components;

        /// <summary>
        /// Only sets the flag: scripts get no OnEnable or OnDisable, unlike Unity, which calls them
        /// when an object is switched on or off.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;
        public bool CompareTag(string tag) => this.tag == tag;
        public T AddComponent<T>() where T : Component => (T)Add(typeof(T));
        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        internal Component Add(Type type)
        {
            foreach (var need in type.GetCustomAttributes<RequireComponent>(true))
                if (!components.Any(need.type.IsInstanceOfType)) Add(need.type);
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            // The name is copied once, so a component keeps its old name after the object is
            // renamed, as with Instantiate's "(Clone)". In Unity, a component's name is always its
            // GameObject's.
            c.name = name;
            components.Add(c);
            return c;
        }

        /// <summary>Calls that method, private too, on each script; none on an inactive object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no script has is skipped silently, unlike Unity, whose default
            // SendMessage logs an error when there is no receiver.
            if (!activeInHierarchy) return;
            foreach (var b in components.OfType<MonoBehaviour>().ToList()) Engine.Call(b, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Time.time + time));
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        internal readonly List<Transform> children = new();
        public Transform parent { get; private set; }

        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + parent.rotation * localPosition;
            set => localPosition = parent is null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent is null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent is null ? value : Quaternion.Inverse(parent.rotation) * value;
        }

        public Vector3 forward => rotation * Vector3.forward;
        public void Translate(Vector3 translation) => position += rotation * translation;

        /// <summary>Keeps the world position and rotation, as Unity's default does.</summary>
        public void SetParent(Transform p)
        {
            var (pos, rot) = (position, rotation);
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
            position = pos;
            rotation = rot;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new(0, 0, 1);
        public static implicit operator N.Vector3(Vector3 v) => new(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => N.Vector3.Add(a, b);
        public static Vector3 operator -(Vector3 a, Vector3 b) => N.Vector3.Subtract(a, b);
        public static Vector3 operator *(Vector3 a, float d) => N.Vector3.Multiply(a, d);
        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => N.Quaternion.Identity;
        public static implicit operator N.Quaternion(Quaternion q) => new(q.x, q.y, q.z, q.w);
        public static implicit operator Quaternion(N.Quaternion q) => new() { x = q.X, y = q.Y, z = q.Z, w = q.W };
        public static Quaternion operator *(Quaternion a, Quaternion b) => N.Quaternion.Multiply(a, b);
        public static Vector3 operator *(Quaternion q, Vector3 v) => N.Vector3.Transform(v, q);
        public static Quaternion Inverse(Quaternion q) => N.Quaternion.Inverse(q);
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) => N.Quaternion.Slerp(a, b, Math.Clamp(t, 0f, 1f));

        /// <summary>The rotation whose forward (+z) is that direction, with +y up.</summary>
        public static Quaternion LookRotation(Vector3 forward)
        {
            var f = N.Vector3.Normalize(forward);
            var r = N.Vector3.Normalize(N.Vector3.Cross(N.Vector3.UnitY, f));
            var u = N.Vector3.Cross(f, r);
            return N.Quaternion.CreateFromRotationMatrix(new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1));
        }
    }

    public class Collider : Component { }
    public class BoxCollider : Collider { }
    public class Camera : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;
        /// <summary>
        /// Playing never ends by itself: isPlaying stays true until Stop, unlike Unity, where it
        /// turns false when the clip finishes.
        /// </summary>
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public enum QueueMode { CompleteOthers, PlayNow }
    public enum PlayMode { StopSameLayer, StopAll }

    /// <summary>Clips have no length here: a clip queued behind another starts only if nothing plays.</summary>
    public class Animation : Behaviour
    {
        public string playing;
        /// <summary>
        /// The play mode argument is ignored.
        /// </summary>
        public void Play(string animation, PlayMode mode) => playing = animation;
        public void PlayQueued(string animation, QueueMode queue)
        {
            if (queue == QueueMode.PlayNow || playing is null) playing = animation;
        }
        public bool IsPlaying(string animation) => playing == animation;
    }

    public static class Time
    {
        public static float deltaTime, time, timeScale = 1f;
    }

    public static class Screen
    {
        public static int width, height;
        public static bool fullScreen;
        /// <summary>
        /// Only records the values; no window changes, unlike Unity.
        /// </summary>
        public static void SetResolution(int width, int height, bool fullscreen) => (Screen.width, Screen.height, fullScreen) = (width, height, fullscreen);
    }

    /// <summary>Kept in memory for the life of the process.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    /// <summary>No Java here: an object records the calls made on it, in order. A static string
    /// field reads as its own name; a static object field is one shared object per class and field
    /// (UnityPlayer's currentActivity), so what it received can be read back.</summary>
    public class AndroidJavaObject
    {
        static readonly Dictionary<string, AndroidJavaObject> statics = new();
        public readonly string className;
        public readonly List<(string method, object[] args)> calls = new();

        public AndroidJavaObject(string className) => this.className = className;
        public void Call(string methodName, params object[] args) => calls.Add((methodName, args));
        /// <summary>
        /// Returns the default of T rather than a Java result, unlike Unity, so reference results
        /// are null and numbers are zero.
        /// </summary>
        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return default;
        }
        public T GetStatic<T>(string fieldName)
        {
            if (typeof(T) == typeof(string)) return (T)(object)fieldName;
            var key = className + "." + fieldName;
            if (!statics.TryGetValue(key, out var o)) statics[key] = o = new AndroidJavaObject(fieldName);
            return (T)(object)o;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }

    /// <summary>The host's calls: the engine's part that Unity would play.</summary>
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static readonly List<GameObject> objects = new();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new();
        static readonly List<(Object obj, float due)> destroys = new();
        static readonly Dictionary<int, Action> builders = new();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new();
        static int? pending;
        public static int loadedScene;

        public static IEnumerable<GameObject> Scene => objects.Where(o => o.inScene);

        /// <summary>Marks a prefab: outside the scene, no Start, Update or messages.</summary>
        public static GameObject Asset(GameObject o)
        {
            o.asset = true;
            return o;
        }

        public static void OnLoad(int index, Action build) => builders[index] = build;
        internal static void LoadAtFrameEnd(int index) => pending = index;

        /// <summary>Destroys every object now and runs the builder registered for that scene.</summary>
        public static void Load(int index)
        {
            foreach (var o in objects.ToList()) Remove(o);
            destroys.Clear();
            pending = null;
            loadedScene = index;
            if (builders.TryGetValue(index, out var build)) build();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < Math.Round(seconds / Step); i++) Frame();
        }

        /// <summary>
        /// Unlike Unity, scripts never get Awake, OnEnable or LateUpdate, and FixedUpdate runs
        /// exactly once per frame rather than as often as fixed time requires.
        /// </summary>
        public static void Frame()
        {
            var scripts = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in scripts) Tick(b, null);
            if (Time.timeScale > 0)
            {
                Time.deltaTime = Step;
                foreach (var b in scripts) Tick(b, "FixedUpdate");
            }
            Time.deltaTime = Step * Time.timeScale;
            foreach (var b in scripts) Tick(b, "Update");
            float now = Time.time + Time.deltaTime;
            foreach (var i in invokes.Where(i => i.due <= now + 1e-4f).ToList())
            {
                invokes.Remove(i);
                if (!i.target.destroyed) Call(i.target, i.method);
            }
            foreach (var d in destroys.Where(d => d.due <= now + 1e-4f).ToList())
            {
                destroys.Remove(d);
                Remove(d.obj);
            }
            Time.time = now;
            if (pending is int scene) Load(scene);
        }

        /// <summary>Start once before a live, enabled script's first FixedUpdate or Update.</summary>
        static void Tick(MonoBehaviour b, string method)
        {
            if (b.destroyed || !b.enabled || !b.gameObject.activeInHierarchy) return;
            if (!b.started)
            {
                b.started = true;
                Call(b, "Start");
            }
            if (method != null) Call(b, method);
        }

        /// <summary>An exception is printed as one line and the rest goes on, as in Unity.</summary>
        internal static void Call(MonoBehaviour b, string name, object value = null)
        {
            var type = b.GetType();
            if (!methods.TryGetValue((type, name), out var m))
                methods[(type, name)] = m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m is null || b.destroyed) return;
            try
            {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine($"error in {type.Name}.{name}: {e.InnerException.GetType().Name}: {e.InnerException.Message}");
            }
        }

        internal static void Destroy(Object obj, float t)
        {
            if (!(obj is null) && !obj.destroyed) destroys.Add((obj, Time.time + t));
        }

        static void Remove(Object obj)
        {
            if (obj.destroyed) return;
            obj.destroyed = true;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) Remove(child.gameObject);
                foreach (var c in g.components) c.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Component c) c.gameObject.components.Remove(c);
            invokes.RemoveAll(i => i.target.destroyed);
        }

        /// <summary>Instantiate: the object, its components (field values copied) and children; a field
        /// of the copy that pointed into the original points at the copy's counterpart.</summary>
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Clone(original, null, map);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var counterpart)) f.SetValue(c, counterpart);
            return copy;
        }

        static GameObject Clone(GameObject o, Transform parent, Dictionary<Object, Object> map)
        {
            var c = new GameObject(o.name) { tag = o.tag };
            c.SetActive(o.activeSelf);
            map[o] = c;
            map[o.transform] = c.transform;
            c.transform.SetParent(parent);
            c.transform.localPosition = o.transform.localPosition;
            c.transform.localRotation = o.transform.localRotation;
            foreach (var k in o.components.Where(k => k != o.transform))
            {
                var n = k.Copy();
                n.gameObject = c;
                if (n is MonoBehaviour m) m.started = false;
                c.components.Add(n);
                map[k] = n;
            }
            foreach (var child in o.transform.children) Clone(child.gameObject, c.transform, map);
            return c;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The load happens at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex) => Engine.LoadAtFrameEnd(sceneBuildIndex);
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Slider : Behaviour
    {
        /// <summary>
        /// A plain field with no clamping, unlike Unity's Slider, whose value is kept between
        /// minValue and maxValue.
        /// </summary>
        public float value;
    }

    /// <summary>
    /// No onClick event, unlike Unity's Button; the host delivers taps with SendMessage.
    /// </summary>
    public class Button : Behaviour { }
}
