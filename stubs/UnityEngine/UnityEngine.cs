// Stand-in for the Unity engine (namespace UnityEngine), which no registry serves: no rendering,
// physics or sound, only the scene, frame, timer, input and save calls that the game's scripts and
// the example host make. A transform holds its own position and angles; its parent's don't add up.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the stand-in: the scenes in build order, the loaded scene's objects, and the
    /// frame with its Invokes and coroutines.
    /// </summary>
    public static class Engine
    {
        public static List<string> scenes = new List<string>();
        public static Action<string> layout;
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static int loadedLevel = -1, pendingLevel = -1;
        public static bool quit;
        static readonly List<Timer> timers = new List<Timer>();

        class Timer
        {
            public float left;
            public Action run;
        }

        /// <summary>Loads the scene that Application.LoadLevel asked for, if any.</summary>
        public static void Load()
        {
            if (pendingLevel < 0)
            {
                return;
            }
            objects.Clear();
            timers.Clear();
            loadedLevel = pendingLevel;
            pendingLevel = -1;
            layout(scenes[loadedLevel]);
            List<MonoBehaviour> behaviours = Behaviours();
            behaviours.ForEach(b => b.Begin(1));
            behaviours.ForEach(b => b.Begin(2));
        }

        public static void Frame(float step)
        {
            Load();
            Time.deltaTime = step * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                behaviour.Begin(2);
                behaviour.Call("Update");
            }
            foreach (Timer timer in timers.ToList())
            {
                timer.left -= Time.deltaTime;
                if (timer.left <= 0)
                {
                    timers.Remove(timer);
                    timer.run();
                }
            }
            Input.pressed.Clear();
        }

        internal static void After(float seconds, Action run)
        {
            timers.Add(new Timer { left = seconds, run = run });
        }

        /// <summary>Runs a coroutine to its next yield, and on after the time it waits for.</summary>
        internal static void Step(IEnumerator routine)
        {
            if (Guard(routine.MoveNext))
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                After(wait == null ? 0 : wait.seconds, () => Step(routine));
            }
        }

        /// <summary>Like the engine, logs a script's exception and carries on.</summary>
        internal static bool Guard(Func<bool> action)
        {
            try
            {
                return action();
            }
            catch (Exception e)
            {
                Console.WriteLine("Error: " + (e.InnerException ?? e).Message);
                return false;
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.isActiveAndEnabled).ToList();
        }
    }

    public class Object
    {
        public string name;

        public static T FindObjectOfType<T>()
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Unlike Unity, which copies the object with its components and children, this gives a new
        /// empty object that only carries the name with (Clone) added.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return new GameObject(original.name + "(Clone)");
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            component.name = name;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        /// <summary>Calls the named method, public or not, on each of the object's scripts.</summary>
        public void SendMessage(string methodName, object value)
        {
            // When no script has a method of that name, nothing happens; Unity's SendMessage with
            // this overload logs an error when nothing receives it.
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }

        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        /// <summary>
        /// Gives only the class name, whereas Unity's Object.ToString gives the object's name with
        /// the type in parentheses.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 angles;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        /// <summary>Each angle is kept within 0 to 360, as the engine gives it back.</summary>
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360); }
        }

        public Vector3 localEulerAngles
        {
            get { return eulerAngles; }
            set { eulerAngles = value; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                {
                    parentTransform.children.Remove(this);
                }
                parentTransform = value;
                value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        /// <summary>
        /// Matches direct children by name only; Unity's lookup also follows paths such as "a/b".
        /// </summary>
        public Transform FindChild(string name)
        {
            return children.FirstOrDefault(c => c.name == name);
        }

        /// <summary>
        /// Adds each angle to the stored one, where Unity composes the rotation in the transform's
        /// own space; the results differ once more than one axis is involved.
        /// </summary>
        public void Rotate(Vector3 eulers)
        {
            eulerAngles = new Vector3(angles.x + eulers.x, angles.y + eulers.y, angles.z + eulers.z);
        }

        public override string ToString()
        {
            return "Transform position " + position + " eulerAngles " + angles + " localScale " + localScale;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }

        public override string ToString()
        {
            return base.ToString() + " enabled " + enabled;
        }
    }

    public class MonoBehaviour : Behaviour
    {
        int stage;

        /// <summary>The engine's log: standard error.</summary>
        public static void print(object message)
        {
            Console.Error.WriteLine(message);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.After(time, () => Call(methodName));
        }

        /// <summary>
        /// Runs to the first yield right away, as Unity does. Unlike Unity, the coroutine keeps
        /// running after its object is deactivated, because the pending step never checks the
        /// object.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(routine);
        }

        /// <summary>Runs Awake (stage 1) and then Start (stage 2), each once, up to the stage given.</summary>
        internal void Begin(int upTo)
        {
            while (stage < upTo)
            {
                stage++;
                Call(stage == 1 ? "Awake" : "Start");
            }
        }

        internal void Call(string method, object value = null)
        {
            MethodInfo info = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (info != null)
            {
                Engine.Guard(() =>
                {
                    info.Invoke(this, info.GetParameters().Length == 0 ? null : new[] { value });
                    return true;
                });
            }
        }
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

        public override string ToString()
        {
            // Prints up to three decimals with trailing zeros dropped, giving (120, 2, 80); Unity
            // prints a fixed count of decimals.
            return "(" + Mathf.Format(x) + ", " + Mathf.Format(y) + ", " + Mathf.Format(z) + ")";
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max)
        {
            return Math.Min(Math.Max(value, min), max);
        }

        internal static string Format(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key)
        {
            return pressed.Contains(key);
        }
    }

    /// <summary>Kept in memory for the run; a missing key gives the default.</summary>
    public static class PlayerPrefs
    {
        internal static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            values[key] = value;
        }

        public static void DeleteAll()
        {
            values.Clear();
        }
    }

    public static class Application
    {
        public static int loadedLevel { get { return Engine.loadedLevel; } }

        public static void LoadLevel(string name)
        {
            if (Engine.scenes.Contains(name))
            {
                LoadLevel(Engine.scenes.IndexOf(name));
            }
            else
            {
                Console.WriteLine("Error: Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
            }
        }

        public static void LoadLevel(int index)
        {
            Engine.pendingLevel = index;
        }

        /// <summary>
        /// Only prints the address; Unity opens it in the browser.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Engine.quit = true;
        }
    }

    public static class Resources
    {
        /// <summary>Finds Resources/path.* beside the program; the asset is an empty object.</summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
            {
                return null;
            }
            GameObject asset = new GameObject(path);
            Engine.objects.Remove(asset);
            return asset;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying;

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }

        public override string ToString()
        {
            return base.ToString() + " isPlaying " + isPlaying;
        }
    }

    public class Animator : Behaviour
    {
        public bool applyRootMotion;
        readonly SortedDictionary<string, bool> bools = new SortedDictionary<string, bool>();

        public void SetBool(string name, bool value)
        {
            bools[name] = value;
        }

        public bool GetBool(string name)
        {
            bool value;
            return bools.TryGetValue(name, out value) && value;
        }

        public override string ToString()
        {
            return base.ToString() + " applyRootMotion " + applyRootMotion + string.Concat(bools.Select(b => " " + b.Key + " " + b.Value));
        }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize;

        public override string ToString()
        {
            return base.ToString() + " orthographicSize " + Mathf.Format(orthographicSize);
        }
    }

    public class MeshRenderer : Behaviour
    {
    }

    public class Collider : Component
    {
    }
}
