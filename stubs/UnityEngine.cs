// Stand-in for the game engine (UnityEngine, UnityEngine.UI, UnityEngine.Events): not the engine, a plain
// player loop that runs the scripts the way the engine runs them, with only the members that they call.
// Engine is the host's side: scenes, a fresh play, frames and the player's input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool HasQuit { get; internal set; }
        internal static readonly List<(MonoBehaviour owner, IEnumerator routine)> routines = new List<(MonoBehaviour, IEnumerator)>();
        internal static object pendingLoad;
        static (string name, Action build)[] scenes;

        public static void Play(params (string name, Action build)[] sceneList)
        {
            scenes = sceneList;
            foreach (var o in Objects.ToArray()) Object.Destroy(o);
            routines.Clear();
            Input.Clear();
            PlayerPrefs.DeleteAll();
            AudioListener.pause = false;
            HasQuit = false;
            pendingLoad = null;
            Load(0);
        }

        // Start on scripts not yet started, then the player's events, Update, coroutines, and a requested load.
        public static void Frame(Action events = null)
        {
            var scripts = Active<MonoBehaviour>().ToArray();
            foreach (var s in scripts.Where(s => !s.started && Live(s))) { s.started = true; s.Call("Start", null); }
            events?.Invoke();
            foreach (var s in scripts.Where(Live)) s.Call("Update", null);
            foreach (var r in routines.ToArray()) Resume(r);
            Input.Clear();
            var scene = pendingLoad;
            pendingLoad = null;
            if (scene != null) Load(scene);
        }

        public static void Key(KeyCode key) => Input.key = key;

        public static void Tap(float x, float y)
        {
            Input.click = true;
            Input.mousePosition = new Vector3(x, y, 0);
        }

        internal static IEnumerable<T> Active<T>() => Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();

        static bool Live(MonoBehaviour s) => !s.destroyed && s.gameObject.activeInHierarchy;

        static void Resume((MonoBehaviour owner, IEnumerator routine) r)
        {
            if (!r.owner.destroyed && r.routine.Current is WaitForSeconds w && w.left > 0) { w.left -= Time.deltaTime; return; }
            if (r.owner.destroyed || !r.routine.MoveNext()) routines.Remove(r);
        }

        static void Load(object scene)
        {
            foreach (var o in Objects.Where(o => !o.kept).ToArray()) Object.Destroy(o);
            var index = scene as int? ?? Array.FindIndex(scenes, s => s.name == (string)scene);
            Console.WriteLine("Scene " + scenes[index].name);
            scenes[index].build();
        }
    }

    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        /// <summary>
        /// Destruction happens at once here and leaves child objects alive; Unity defers it to the
        /// end of the frame and destroys the children too.
        /// </summary>
        public static void Destroy(Object o)
        {
            o.destroyed = true;
            if (o is GameObject go)
            {
                Engine.Objects.Remove(go);
                go.components.ForEach(c => c.destroyed = true);
            }
            if (o is Component component) component.gameObject.components.Remove(component);
        }

        public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;

        public static T FindObjectOfType<T>() where T : Object => Engine.Active<T>().FirstOrDefault();

        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.Objects.Add(this);
        }

        /// <summary>
        /// SetActive only sets the flag here; Unity also calls OnEnable or OnDisable on the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            // Awake runs as soon as the component is added, even on an inactive object; Unity
            // delays it until the object is first active.
            components.Add(component);
            (component as MonoBehaviour)?.Call("Awake", null);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var received = false;
            foreach (var s in components.OfType<MonoBehaviour>().ToArray()) received |= s.Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// position is world space here, and moving a parent does not move its children, unlike
        /// Unity's Transform.
        /// </summary>
        public Transform parent;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext()) Engine.routines.Add((this, routine));
        }

        public static void print(object message) => Debug.Log(message);

        internal bool Call(string method, object value)
        {
            var m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
            return m != null;
        }
    }

    public class SerializeField : Attribute { }

    public class WaitForSeconds
    {
        internal float left;
        public WaitForSeconds(float seconds) => left = seconds;
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/64 s per frame; Unity's deltaTime is the measured length of the last frame.
        /// </summary>
        public static float deltaTime => 1f / 64;
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => FormattableString.Invariant($"({x:F2}, {y:F2}, {z:F2})");
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public struct RaycastHit
    {
        public Vector3 point, normal;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static KeyCode? key;
        internal static bool click;
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetKeyDown(KeyCode k) => key == k;
        public static bool GetButtonDown(string button) => button == "Fire1" && click;
        public static bool GetMouseButtonDown(int button) => button == 0 && click;

        internal static void Clear()
        {
            key = null;
            click = false;
        }
    }

    // A collider is a box of size around its object's position.
    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Collider2D : Component { }

    public class Collision2D
    {
        public Collider2D collider;
    }

    public class WheelJoint2D : Component
    {
        public Vector2 anchor;
    }

    public class Canvas : Component { }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) => Console.WriteLine("Play " + clip.name);
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    // The camera looks straight down: a screen point (X, Y) is a ray from its position moved by (X, 0, Y) / 100.
    public class Camera : Component
    {
        /// <summary>
        /// The first active camera is returned here; Unity returns the first enabled camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectOfType<Camera>();

        public Ray ScreenPointToRay(Vector3 point) =>
            new Ray(transform.position + new Vector3(point.x, 0, point.y) * 0.01f, new Vector3(0, -1, 0));
    }

    // A ray hits the nearest upward face of an active object's Collider.
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default;
            var nearest = float.MaxValue;
            foreach (var c in Engine.Active<Collider>())
            {
                var p = c.transform.position;
                var t = (p.y + c.size.y / 2 - ray.origin.y) / ray.direction.y;
                var q = ray.origin + ray.direction * t;
                if (t < 0 || t >= nearest || Math.Abs(q.x - p.x) > c.size.x / 2 || Math.Abs(q.z - p.z) > c.size.z / 2) continue;
                nearest = t;
                hit = new RaycastHit { point = q, normal = new Vector3(0, 1, 0) };
            }
            return nearest < float.MaxValue;
        }
    }

    public static class Application
    {
        public static void LoadLevel(int index) => Engine.pendingLoad = index;
        public static void LoadLevel(string name) => Engine.pendingLoad = name;
        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

        public static void Quit()
        {
            Engine.HasQuit = true;
            Console.WriteLine("Quit");
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine(message);
    }

    public class WWW
    {
        public static string EscapeURL(string s) => HttpUtility.UrlEncode(s);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Toggle : Component
    {
        public bool isOn = true;
        /// <summary>
        /// onValueChanged takes no argument here, and setting isOn does not raise it; Unity's
        /// passes the new bool and fires whenever isOn changes.
        /// </summary>
        public UnityEvent onValueChanged = new UnityEvent();
    }
}
