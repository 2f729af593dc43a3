// Stand-in for the Unity engine, a host that is not rebuilt: only the members that the game's
// scripts, the example and the tests call. Objects, the scene, frames and MonoBehaviour's messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        public static T FindObjectOfType<T>() where T : Object =>
            Host.Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        /// <summary>Copies a GameObject, its children and their components' fields under parent.</summary>
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            Host.loading++;
            // This stub only clones GameObjects, and the cast throws for a Component. Unity
            // instead clones the component's whole GameObject and returns the matching component.
            GameObject copy = Copy((GameObject)(Object)original, parent);
            copy.name += "(Clone)";
            Host.loading--;
            Host.Sync(copy);
            return (T)(Object)copy;
        }

        static GameObject Copy(GameObject source, Transform parent)
        {
            var copy = new GameObject(source.name) { self = source.self };
            copy.transform.SetParent(parent);
            // Fields are copied shallowly, so references to objects inside the source tree still
            // point at the originals. Unity remaps such references to the copies.
            foreach (Component c in source.components.Where(c => c is not Transform))
                copy.components.Add(c.CopyFor(copy));
            foreach (Transform child in source.transform.children)
                Copy(child.gameObject, copy.transform);
            return copy;
        }

        public static void DestroyImmediate(Object obj)
        {
            var go = (GameObject)obj;
            List<GameObject> tree = Host.Tree(go).ToList();
            tree.ForEach(g => g.destroyed = true);
            Host.Sync(go, true);
            foreach (Component c in tree.SelectMany(g => g.components))
            {
                c.destroyed = true;
                if (c is MonoBehaviour b && b.awoken) b.Message("OnDestroy");
            }
            if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
            else Host.roots.Remove(go);
        }

        /// <summary>
        /// This stub only marks a GameObject and casts, so passing a component throws. Unity
        /// accepts a component (keeping its GameObject) and works only on root objects.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => ((GameObject)target).kept = true;
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool self = true, kept, asset;

        public GameObject(string name = "GameObject")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.roots.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf => self;
        public bool activeInHierarchy =>
            !destroyed && self && (transform.parent == null ? !asset : transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Host.Sync(this);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            self = value;
            Host.Sync(this);
        }

        /// <summary>
        /// This stub matches only the plain name, unlike Unity, which also accepts a path with
        /// slashes.
        /// </summary>
        public static GameObject Find(string name) =>
            Host.Objects().FirstOrDefault(g => g.activeInHierarchy && g.name == name);

        /// <summary>Calls the method of that name on each MonoBehaviour of this object.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= b.Message(methodName, new[] { value });
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            Host.Tree(gameObject).Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();

        internal virtual Component CopyFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal bool awoken, on, started;
        internal List<KeyValuePair<IEnumerator, float>> routines = new List<KeyValuePair<IEnumerator, float>>();

        public static void print(object message) => Debug.Log(message);

        public void StartCoroutine(IEnumerator routine) => Step(routine);

        void Step(IEnumerator routine)
        {
            // Only WaitForSeconds delays here. Any other yielded value, a nested IEnumerator
            // included, resumes at the host's next resume pass, which for a routine started in
            // Start or Update is the same frame. Unity waits until the next frame and runs a
            // nested routine to its end first.
            if (routine.MoveNext())
                routines.Add(new KeyValuePair<IEnumerator, float>(routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal void Resume()
        {
            foreach (var r in routines.ToList())
            {
                if (!on) return;
                if (Time.now < r.Value) continue;
                routines.Remove(r);
                Step(r.Key);
            }
        }

        internal override Component CopyFor(GameObject owner)
        {
            var b = (MonoBehaviour)base.CopyFor(owner);
            b.awoken = b.on = b.started = false;
            b.routines = new List<KeyValuePair<IEnumerator, float>>();
            return b;
        }

        /// <summary>Calls a message method, public or not, as the engine does; false when there is none.</summary>
        internal bool Message(string method, params object[] args)
        {
            var key = (GetType(), method, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == method && x.GetParameters().Length == args.Length);
            if (m == null) return false;
            try { m.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
            return true;
        }
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Vector3 euler;

        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            if (parent != null) parent.children.Remove(this);
            else Host.roots.Remove(gameObject);
            parent = p;
            if (p != null) p.children.Add(this);
            else Host.roots.Add(gameObject);
            Host.Sync(gameObject);
        }

        public Transform GetChild(int index) => children[index];

        public void SetAsLastSibling()
        {
            if (parent == null) return;
            parent.children.Remove(this);
            parent.children.Add(this);
        }

        /// <summary>Each angle reads back between 0 and 360, as the engine gives it.</summary>
        public Vector3 eulerAngles
        {
            // Each angle is only wrapped to between 0 and 360. Unity derives the angles from the
            // rotation, so its x reading can differ, with y and z shifted by 180.
            get => new Vector3(Wrap(euler.x), Wrap(euler.y), Wrap(euler.z));
            set => euler = value;
        }

        static float Wrap(float a) => (a % 360 + 360) % 360;

        /// <summary>The engine's order: z, then x, then y.</summary>
        public Quaternion rotation
        {
            get
            {
                double h = Math.PI / 360, sx = Math.Sin(euler.x * h), cx = Math.Cos(euler.x * h),
                    sy = Math.Sin(euler.y * h), cy = Math.Cos(euler.y * h), sz = Math.Sin(euler.z * h), cz = Math.Cos(euler.z * h);
                return new Quaternion((float)(sx * cy * cz + cx * sy * sz), (float)(cx * sy * cz - sx * cy * sz),
                    (float)(cx * cy * sz - sx * sy * cz), (float)(cx * cy * cz + sx * sy * sz));
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public static class Time
    {
        internal static float now;
        public static float deltaTime { get; internal set; }
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        /// <summary>Set by the host: Android when it runs as the Android player.</summary>
        public static RuntimePlatform platform { get; set; }
        /// <summary>Set by Quit; the host's loop ends on it.</summary>
        public static bool quitRequested { get; set; }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// The values live only in memory and are lost when the process ends, unlike Unity, which
        /// stores them on disk.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Resources
    {
        /// <summary>
        /// The type argument is ignored, whereas Unity returns only an asset of that type.
        /// </summary>
        public static Object Load(string path, Type type) => Host.prefabs.TryGetValue(path, out GameObject g) ? g : null;
    }

    public class Sprite : Object { }
    public class Canvas : Behaviour { }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// This stub logs the source's name instead of playing a sound.
        /// </summary>
        public void Play() => Debug.Log("Sound " + name);
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class SpaceAttribute : Attribute { }

    /// <summary>What the player program does around the scripts: scenes, assets, frames, clicks and keys.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        internal static int loading;
        /// <summary>Builds a scene by name, as a scene file would; SceneManager.LoadScene calls it.</summary>
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        /// <summary>What the Android activity answers to UChannel.</summary>
        public static string channel;

        /// <summary>Every object of the scene, parents before their children.</summary>
        public static IEnumerable<GameObject> Objects() => roots.ToList().SelectMany(Tree);

        internal static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToList().SelectMany(c => Tree(c.gameObject)));

        /// <summary>Keeps the object outside every scene as an asset that Resources.Load gives.</summary>
        public static void RegisterPrefab(string path, GameObject prefab)
        {
            roots.Remove(prefab);
            prefab.asset = true;
            prefabs[path] = prefab;
        }

        /// <summary>Sends Awake, OnEnable and OnDisable where activeInHierarchy has changed.</summary>
        internal static void Sync(GameObject go, bool always = false)
        {
            if (loading > 0 && !always) return;
            foreach (GameObject g in Tree(go).ToList())
                foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                {
                    if (g.activeInHierarchy && !b.on)
                    {
                        if (!b.awoken) { b.awoken = true; b.Message("Awake"); }
                        if (g.activeInHierarchy && !b.on) { b.on = true; b.Message("OnEnable"); }
                    }
                    else if (!g.activeInHierarchy && b.on)
                    {
                        b.on = false;
                        b.routines.Clear();
                        b.Message("OnDisable");
                    }
                }
        }

        static List<MonoBehaviour> Running() =>
            Objects().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.on).ToList();

        /// <summary>Runs one frame of the given length: Start, Update, then coroutines.</summary>
        public static void Frame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.now += deltaTime;
            foreach (MonoBehaviour b in Running().Where(b => !b.started))
                if (b.on) { b.started = true; b.Message("Start"); }
            foreach (MonoBehaviour b in Running().Where(b => b.started))
                if (b.on) b.Message("Update");
            Running().ForEach(b => b.Resume());
            Input.down.Clear();
        }

        /// <summary>Holds the key down for one frame.</summary>
        public static void Key(KeyCode key, float deltaTime)
        {
            Input.down.Add(key);
            Frame(deltaTime);
        }

        /// <summary>A click reaches onClick only on an active, interactable button.</summary>
        public static void Click(UI.Button button)
        {
            if (button.gameObject.activeInHierarchy && button.interactable) button.onClick.Invoke();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Destroys the scene but what DontDestroyOnLoad keeps, then builds the named one;
        /// Awake and OnEnable run once it is whole.</summary>
        public static void LoadScene(string sceneName)
        {
            // The scene is replaced at once here, whereas Unity's LoadScene completes in the next
            // frame.
            foreach (GameObject g in Host.roots.ToList())
                if (!g.kept) Object.DestroyImmediate(g);
            Host.loading++;
            Host.scenes[sceneName]();
            Host.loading--;
            Host.roots.ToList().ForEach(g => Host.Sync(g));
        }
    }
}
