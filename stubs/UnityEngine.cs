// Stand-in for the Unity engine: only the members that the scripts call, plus the engine's part
// (the level's objects and a frame loop that wakes, updates and invokes the scripts).
// No physics, no drawing, no scenes: the host builds each level in code and delivers collisions.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static Vector2 operator *(Vector2 v, float d)
        {
            return new Vector2(v.x * d, v.y * d);
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    /// <summary>
    /// Rotations are not kept: nothing is drawn.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity;
    }

    public class Transform
    {
        public Vector3 position;
    }

    public class GameObject
    {
        public string tag = "Untagged";
        public Transform transform = new Transform();
        internal List<MonoBehaviour> components = new List<MonoBehaviour>();
        internal float destroyAt = float.PositiveInfinity;

        /// <summary>
        /// A new object joins the current level.
        /// </summary>
        public GameObject()
        {
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Calls the method of that name on every script of this object that has it.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour component in components.ToArray()) {
                component.Call(methodName, value);
            }
        }

        /// <summary>
        /// Copies the object and its scripts, with their fields, to a position; the copies wake on
        /// the next frame.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject();
            copy.tag = original.tag;
            copy.transform.position = position;
            foreach (MonoBehaviour component in original.components) {
                MonoBehaviour clone = component.Clone();
                clone.gameObject = copy;
                clone.woken = false;
                copy.components.Add(clone);
            }
            return copy;
        }

        /// <summary>
        /// The object leaves the level at the end of the frame in which t seconds have passed.
        /// </summary>
        public static void Destroy(GameObject obj, float t)
        {
            obj.destroyAt = Engine.time + t;
        }
    }

    public class MonoBehaviour
    {
        public GameObject gameObject;
        internal bool woken;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        /// <summary>
        /// Calls the method of that name time seconds from now, then every repeatRate seconds.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Invoke { target = this, methodName = methodName, due = Engine.time + time, rate = repeatRate });
        }

        internal void Call(string methodName, params object[] args)
        {
            MethodInfo method = GetType().GetMethod(methodName);
            if (method != null) {
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
        }

        internal MonoBehaviour Clone()
        {
            return (MonoBehaviour) MemberwiseClone();
        }
    }

    /// <summary>
    /// The engine's part: the current level's objects, its clock and the frame loop.
    /// </summary>
    public static class Engine
    {
        internal class Invoke
        {
            public MonoBehaviour target;
            public string methodName;
            public float due;
            public float rate;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        internal static float time;

        /// <summary>
        /// One frame: wakes new scripts (Awake, Main, Start), updates all, moves the clock on by
        /// deltaTime, runs the invokes that are due and removes the objects whose Destroy time has come.
        /// </summary>
        public static void Step(float deltaTime)
        {
            foreach (MonoBehaviour script in Scripts()) {
                if (!script.woken) {
                    script.woken = true;
                    script.Call("Awake");
                    script.Call("Main");
                    script.Call("Start");
                }
            }
            Time.deltaTime = deltaTime;
            foreach (MonoBehaviour script in Scripts()) {
                script.Call("Update");
            }
            time += deltaTime;
            foreach (Invoke invoke in invokes.ToArray()) {
                if (invoke.due <= time) {
                    invoke.due += invoke.rate;
                    invoke.target.Call(invoke.methodName);
                }
            }
            foreach (GameObject obj in objects.ToArray()) {
                if (obj.destroyAt <= time) {
                    objects.Remove(obj);
                    invokes.RemoveAll(invoke => invoke.target.gameObject == obj);
                }
            }
        }

        static MonoBehaviour[] Scripts()
        {
            return objects.SelectMany(obj => obj.components).ToArray();
        }
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        /// <summary>
        /// Set by the caller: which mouse buttons are held.
        /// </summary>
        public static bool[] mouseButtonHeld = new bool[3];

        public static bool GetMouseButton(int button)
        {
            return mouseButtonHeld[button];
        }
    }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    /// <summary>
    /// Ints by key, read from a plain file at the start and written back by Save.
    /// </summary>
    public static class PlayerPrefs
    {
        static string file;
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        static PlayerPrefs()
        {
            Load("PlayerPrefs.txt");
        }

        /// <summary>
        /// The engine's part: reads the keys that the file holds, as a new start of the game does.
        /// </summary>
        public static void Load(string path)
        {
            file = path;
            ints.Clear();
            if (File.Exists(path)) {
                foreach (string line in File.ReadAllLines(path)) {
                    string[] pair = line.Split('=');
                    ints[pair[0]] = int.Parse(pair[1]);
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void Save()
        {
            File.WriteAllLines(file, ints.Select(pair => pair.Key + "=" + pair.Value));
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>
        /// The engine's part: the host's builder of each level, by name.
        /// </summary>
        public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();

        /// <summary>
        /// Ends the current level, its objects and their invokes, and has the host build the named one.
        /// </summary>
        public static void LoadLevel(string name)
        {
            Engine.objects.Clear();
            Engine.invokes.Clear();
            levels[name]();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text
    {
        public string text;
    }
}
