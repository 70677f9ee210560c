// Stand-in for the Unity engine's UnityEngine namespace (not Unity's code): objects in a tree,
// components, prefab copies, PlayerPrefs in a file, and a frame loop (EngineLoop) that the program
// hosting a scene advances. Only the members that the game and its host call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy(original, copies);
            copy.name = original.name + "(Clone)";
            // A field that points into the copied tree points at the copy.
            foreach (Object o in copies.Values)
            {
                for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        Object target = f.GetValue(o) as Object;
                        if (target != null && copies.ContainsKey(target))
                        {
                            f.SetValue(o, copies[target]);
                        }
                    }
                }
            }
            EngineLoop.Wake(copy);
            return copy;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            GameObject copy = Instantiate(original);
            copy.transform.SetParent(parent, false);
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = (GameObject)original.MemberwiseClone();
            copies[original] = copy;
            copy.components = new List<Component>();
            foreach (Component c in original.components)
            {
                // A shallow copy: a list or array field is shared with the original's, while
                // Unity's Instantiate gives the copy its own copy of each serialized field.
                Component cc = (Component)c.MemberwiseClone();
                cc.gameObject = copy;
                copies[c] = cc;
                copy.components.Add(cc);
            }
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            foreach (Transform child in original.transform.children)
            {
                Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            }
            return copy;
        }

        public static void Destroy(GameObject obj)
        {
            // This stub only detaches the object: it stays with its components, tasks and
            // coroutines going on, whereas Unity removes the object and its components at the end
            // of the frame and stops their coroutines.
            obj.transform.SetParent(null);
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AddComponent(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    AddComponent(type);
                }
            }
        }

        public bool activeSelf { get; private set; } = true;
        public Transform transform { get { return (Transform)components[0]; } }

        public void SetActive(bool value)
        {
            // Only the flag changes in this stub; Unity also calls OnDisable or OnEnable on its
            // scripts, hides its children, and stops its scripts' coroutines when it is turned
            // off.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return EngineLoop.Start(routine);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }
        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string childName)
        {
            return children.Find(c => c.gameObject.name == childName);
        }

        public void SetParent(Transform newParent)
        {
            SetParent(newParent, true);
        }

        // Positions are kept in world space, so they stay where they are either way.
        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }
    }

    public class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }

        public Vector2 sizeDelta;

        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            if (axis == Axis.Horizontal)
            {
                sizeDelta.x = size;
            }
            else
            {
                sizeDelta.y = size;
            }
        }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one { get { return new Vector3(1, 1, 1); } }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y);
        }

        public override string ToString()
        {
            // Prints only x and y in this stub; Unity's Vector3 text includes z as well.
            return "(" + x + ", " + y + ")";
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color black { get { return new Color(0, 0, 0); } }
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1;
        // What was played one-shot and could be heard, for the host to show.
        public List<AudioClip> played = new List<AudioClip>();

        public bool isPlaying { get; private set; }

        public void PlayOneShot(AudioClip sound)
        {
            // Only a clip played at a volume above zero is recorded here; Unity plays it at any
            // volume.
            if (volume > 0)
            {
                played.Add(sound);
            }
        }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class Camera : Component
    {
        public static Camera main;
    }

    public static class PlayerPrefs
    {
        // The environment variable PLAYERPREFS_FILE names another file.
        static string path
        {
            get
            {
                string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
                return string.IsNullOrEmpty(file)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "unity3d", "PlayerPrefs.json")
                    : file;
            }
        }

        static Dictionary<string, string> Load()
        {
            return File.Exists(path)
                ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path))
                : new Dictionary<string, string>();
        }

        public static bool HasKey(string key)
        {
            return Load().ContainsKey(key);
        }

        public static string GetString(string key)
        {
            string value;
            return Load().TryGetValue(key, out value) ? value : "";
        }

        public static int GetInt(string key)
        {
            int value;
            return int.TryParse(GetString(key), out value) ? value : 0;
        }

        public static void SetString(string key, string value)
        {
            // Every read loads the whole file and every SetString rewrites it at once, while Unity
            // keeps prefs in memory and writes them on Save or on quitting.
            Dictionary<string, string> prefs = Load();
            prefs[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, JsonSerializer.Serialize(prefs));
        }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        // Not Unity's: the host registers what the project's Resources folders would hold.
        public static void Add(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            Object asset;
            assets.TryGetValue(path, out asset);
            return asset;
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        // max is never returned.
        public static int Range(int min, int max)
        {
            return max > min ? generator.Next(min, max) : min;
        }
    }

    public class YieldInstruction
    {
        internal float seconds;
    }

    public class WaitForSeconds : YieldInstruction
    {
        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class WaitForSecondsRealtime : YieldInstruction
    {
        public WaitForSecondsRealtime(float time)
        {
            seconds = time;
        }
    }

    public class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public static class Application
    {
        public static void Quit()
        {
            // Only raises the flag that the host's loops check; Unity closes the running player.
            EngineLoop.quitRequested = true;
        }
    }

    /// <summary>
    /// Not Unity's: the frame loop. A scene's objects are woken (every Awake now, every Start on
    /// the next frame); each frame then runs the tweens and the coroutines on one clock. An
    /// exception in one of them is logged and ends only that one, as in Unity's console.
    /// </summary>
    public static class EngineLoop
    {
        class Routine
        {
            public IEnumerator body;
            public float wakeAt;
            public Coroutine handle = new Coroutine();
        }

        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Func<float, bool>> tasks = new List<Func<float, bool>>();
        static readonly List<MonoBehaviour> unstarted = new List<MonoBehaviour>();

        static float time;
        public static bool quitRequested;
        public static Action<Exception> logError = e => Console.WriteLine(e);

        public static bool Busy { get { return routines.Count + tasks.Count + unstarted.Count > 0; } }

        // A scene load drops what the old scene had running.
        public static void Clear()
        {
            routines.Clear();
            tasks.Clear();
            unstarted.Clear();
        }

        public static void Wake(GameObject root)
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            Collect(root.transform, found);
            foreach (MonoBehaviour b in found)
            {
                Call(b, "Awake");
            }
            unstarted.AddRange(found);
        }

        static void Collect(Transform t, List<MonoBehaviour> found)
        {
            foreach (Component c in t.gameObject.components)
            {
                if (c is MonoBehaviour)
                {
                    found.Add((MonoBehaviour)c);
                }
            }
            foreach (Transform child in t.children)
            {
                Collect(child, found);
            }
        }

        static void Call(MonoBehaviour b, string method)
        {
            MethodInfo m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                if (m != null)
                {
                    m.Invoke(b, null);
                }
            }
            catch (TargetInvocationException e)
            {
                logError(e.InnerException);
            }
        }

        internal static Coroutine Start(IEnumerator body)
        {
            Routine r = new Routine { body = body };
            routines.Add(r);
            Step(r);
            return r.handle;
        }

        internal static void Add(Func<float, bool> task)
        {
            tasks.Add(task);
        }

        public static void Frame(float deltaTime)
        {
            time += deltaTime;
            List<MonoBehaviour> starting = new List<MonoBehaviour>(unstarted);
            unstarted.Clear();
            foreach (MonoBehaviour b in starting)
            {
                Call(b, "Start");
            }
            foreach (Func<float, bool> task in tasks.ToArray())
            {
                bool more = false;
                try
                {
                    more = task(deltaTime);
                }
                catch (Exception e)
                {
                    logError(e);
                }
                if (!more)
                {
                    tasks.Remove(task);
                }
            }
            foreach (Routine r in routines.ToArray())
            {
                Coroutine awaited = r.body.Current as Coroutine;
                if (awaited != null ? awaited.done : time >= r.wakeAt)
                {
                    Step(r);
                }
            }
        }

        static void Step(Routine r)
        {
            bool more = false;
            try
            {
                more = r.body.MoveNext();
            }
            catch (Exception e)
            {
                logError(e);
            }
            if (!more)
            {
                routines.Remove(r);
                r.handle.done = true;
                return;
            }
            YieldInstruction wait = r.body.Current as YieldInstruction;
            r.wakeAt = time + (wait != null ? wait.seconds : 0);
        }
    }
}
