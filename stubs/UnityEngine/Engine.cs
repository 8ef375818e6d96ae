// Stand-in for the Unity engine, not the engine: the scene's objects and the frame loop that the
// host example drives (Awake, Start, Update, Invoke, Destroy, scene loads). No renderer, no
// physics simulation, no audio: what a player would see or hear is printed, one line an effect.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>The loaded scene and its frame loop.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>The host builds the objects of the scene of the given name.</summary>
        public static Action<string> build;
        public static string scene;
        public static bool quit;
        static double time;
        static readonly List<(double due, Object owner, Action act, string method)> timers = new List<(double, Object, Action, string)>();

        public static void Say(string line) => Console.WriteLine(line);

        internal static void After(float seconds, Object owner, Action act, string method = null) => timers.Add((time + seconds, owner, act, method));

        internal static bool Pending(Object owner, string method) => timers.Any(t => t.owner == owner && t.method == method);

        /// <summary>Calls a method of a script by name, as Unity does; what it throws is printed.</summary>
        public static void Call(object target, string method, params object[] args)
        {
            var m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || m.GetParameters().Length != args.Length) return;
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Say("exception: " + e.InnerException); }
        }

        internal static void Load(string name)
        {
            foreach (var o in objects.ToArray()) o.Kill();
            timers.Clear();
            scene = name;
            Say("scene " + name);
            build(name);
        }

        internal static void Wake(GameObject o)
        {
            foreach (var b in o.GetComponents<MonoBehaviour>())
                if (!b.awoken && b != null) { b.awoken = true; Call(b, "Awake"); }
        }

        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            time += deltaTime;
            foreach (var o in Live()) Wake(o);
            foreach (var b in Live().SelectMany(o => o.GetComponents<MonoBehaviour>()))
                if (!b.started && b != null) { b.started = true; Call(b, "Start"); }
            foreach (var b in Live().SelectMany(o => o.GetComponents<MonoBehaviour>()))
                if (b.started && b != null) Call(b, "Update");
            foreach (var t in timers.Where(t => t.due <= time).ToList())
                if (timers.Remove(t) && t.owner != null) t.act();
            Input.down = Input.up = false;
        }

        static GameObject[] Live() => objects.Where(o => o.activeSelf).ToArray();
    }

    public class Object
    {
        public string name;
        bool destroyed;

        static bool Dead(Object o) => o is null || o.destroyed;
        /// <summary>As in Unity, a destroyed object equals null.</summary>
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        internal virtual void Kill() => destroyed = true;

        public static void Destroy(Object obj, float t)
        {
            if (t > 0) Engine.After(t, obj, () => Destroy(obj, 0));
            else obj.Kill();
        }

        /// <summary>Copies a GameObject, with its components and their field values, into the scene.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var from = original as GameObject;
            var copy = new GameObject(from.name + "(Clone)") { tag = from.tag };
            foreach (var c in from.components.Where(c => !(c is Transform)))
            {
                var k = (Component)c.MemberwiseClone();
                k.gameObject = copy;
                copy.components.Add(k);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Wake(copy);
            return copy as T;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; }
        public Transform transform { get; }

        /// <summary>A new object of the loaded scene; the host takes a prefab out of Engine.objects.</summary>
        public GameObject(string name, bool active = true)
        {
            this.name = name;
            activeSelf = active;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public void SetActive(bool value)
        {
            if (value != activeSelf) Engine.Say(name + (value ? " shown" : " hidden"));
            activeSelf = value;
        }

        /// <summary>Calls the method on every script of this object that has it.</summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (var b in GetComponents<MonoBehaviour>()) Engine.Call(b, methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

        internal override void Kill()
        {
            base.Kill();
            foreach (var c in components) c.Kill();
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.After(time, this, () => Engine.Call(this, methodName), methodName);
        public bool IsInvoking(string methodName) => Engine.Pending(this, methodName);
        public static void print(object message) => Debug.Log(message);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Say(message?.ToString());
    }

    public static class Application
    {
        public static void OpenURL(string url) => Engine.Say("open " + url);

        public static void Quit()
        {
            Engine.Say("quit");
            Engine.quit = true;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool down, up;

        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        public static bool GetMouseButtonUp(int button) => button == 0 && up;

        /// <summary>The host presses or releases the left button at a screen point, for the next frame.</summary>
        public static void Mouse(Vector3 position, bool press)
        {
            mousePosition = position;
            if (press) down = true; else up = true;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Engine.Load(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.scene };
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for the ads service: it shows nothing and says that it was asked.</summary>
    public static class Advertisement
    {
        /// <summary>Placements are ready unless a test's own call sets this false.</summary>
        public static bool ready = true;

        public static bool IsReady(string placementId) => ready;
        public static void Show(string placementId) => Engine.Say("ad " + placementId);
    }
}
