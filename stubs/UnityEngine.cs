// Stand-in for the Unity engine (UnityEngine), which does not run here: only the members that the
// scripts and the example call. Engine runs the scripts' messages frame by frame as the engine does;
// there is no physics, rendering or hierarchy maths: a transform's pose is its own.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Engine.doomed.Add((GameObject)obj);

        public static T FindObjectOfType<T>() where T : Object =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().FirstOrDefault();
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Only flips the flag. Unity also sends Awake and OnEnable at once when an object becomes
        /// active; here Awake and Start wait for the next StartDue, and OnEnable is never sent.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            // In Unity a component added to an active object gets Awake during AddComponent; here
            // it only joins the behaviours list and is woken in a later StartDue.
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour) Engine.behaviours.Add(behaviour);
            return component;
        }

        /// <summary>
        /// Matches the whole name only, whereas Unity's GameObject.Find also takes a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name);

        public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Schedule(this, methodName, time, -1);

        public void InvokeRepeating(string methodName, float time, float repeatRate) => Engine.Schedule(this, methodName, time, repeatRate);

        public void CancelInvoke(string methodName) => Engine.invokes.RemoveAll(i => i.target == this && i.method == methodName);

        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Vector3 position { get => localPosition; set => localPosition = value; }
        public Quaternion rotation { get => localRotation; set => localRotation = value; }
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Searches only direct children by exact name, whereas Unity's Transform.Find also accepts
        /// a path such as a/b.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component { }

    public class Animator : Behaviour
    {
        public readonly SortedDictionary<string, bool> flags = new SortedDictionary<string, bool>();
        /// <summary>
        /// Any name is stored, and any unknown name reads as false; Unity's Animator only holds
        /// parameters that its controller defines and warns about others.
        /// </summary>
        public void SetBool(string name, bool value) => flags[name] = value;
        public bool GetBool(string name) => flags.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Prints the object's name instead of playing a clip.
        /// </summary>
        public void Play() => Debug.Log("Sound: " + gameObject.name);
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        // Spherical interpolation along the shorter arc.
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
            float sign = dot < 0 ? -1 : 1;
            dot = Math.Abs(dot);
            double wa = 1 - t, wb = t;
            if (dot < 0.9995)
            {
                double angle = Math.Acos(dot);
                wa = Math.Sin((1 - t) * angle) / Math.Sin(angle);
                wb = Math.Sin(t * angle) / Math.Sin(angle);
            }
            wb *= sign;
            return new Quaternion((float)(wa * a.x + wb * b.x), (float)(wa * a.y + wb * b.y), (float)(wa * a.z + wb * b.z), (float)(wa * a.w + wb * b.w));
        }

        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00}, {w:0.00})";
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        public static readonly SortedDictionary<string, int> saved = new SortedDictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => saved.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => saved[key] = value;
    }

    public static class Application
    {
        public static int loadedLevel => SceneManager.loaded;
        public static void LoadLevel(string name) => SceneManager.LoadScene(name);
        public static void LoadLevel(int index) => SceneManager.LoadScene(index);
        public static void OpenURL(string url) => Debug.Log("Opens " + url);

        public static void Quit()
        {
            Debug.Log("Quits");
            Engine.quit = true;
        }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    // The engine's part: the scene's objects and one frame of their messages at a time.
    public static class Engine
    {
        internal class Invocation
        {
            public MonoBehaviour target;
            public string method;
            public double due;
            public float repeatRate;
            public int frame;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool quit;
        static double time;
        static int frame;

        internal static void Schedule(MonoBehaviour target, string method, float delay, float repeatRate) =>
            invokes.Add(new Invocation { target = target, method = method, due = time + delay, repeatRate = repeatRate, frame = frame });

        public static void Frame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            StartDue();
            foreach (MonoBehaviour b in behaviours.ToList())
                if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, "Update", BindingFlags.NonPublic);
            // A small margin keeps the sum of float frame times from missing a due time.
            foreach (Invocation i in invokes.Where(i => i.frame < frame && i.due <= time + 1e-5).ToList())
            {
                if (i.repeatRate < 0) invokes.Remove(i);
                else i.due += i.repeatRate;
                Send(i.target, i.method, BindingFlags.NonPublic);
            }
            keysDown.Clear();
            foreach (GameObject o in doomed) Remove(o);
            doomed.Clear();
            // A loaded scene starts at once, so that it is ready before the next frame's input.
            while (SceneManager.LoadPending()) StartDue();
        }

        static void StartDue()
        {
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.awoken && b.gameObject.activeInHierarchy)
                {
                    b.awoken = true;
                    Send(b, "Awake", BindingFlags.NonPublic);
                }
            foreach (MonoBehaviour b in behaviours.ToList())
                if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Send(b, "Start", BindingFlags.NonPublic);
                }
        }

        // Calls a method of that name, public or, with NonPublic, of any access; an exception in it is
        // printed and the frame goes on. False when there is no such method.
        public static bool Send(Component target, string method, BindingFlags access, params object[] args)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | access);
            if (m == null) return false;
            try
            {
                m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
            return true;
        }

        static void Remove(GameObject o)
        {
            foreach (GameObject child in objects.Where(c => c.transform.parent == o.transform).ToList()) Remove(child);
            o.transform.parent = null;
            objects.Remove(o);
            behaviours.RemoveAll(b => b.gameObject == o);
            invokes.RemoveAll(i => i.target.gameObject == o);
        }

        internal static void Clear()
        {
            objects.Clear();
            behaviours.Clear();
            invokes.Clear();
            doomed.Clear();
        }
    }
}
