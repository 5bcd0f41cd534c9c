// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement), which
// can't run here. It keeps a flat world of GameObjects and their components, runs the scripts'
// Awake, Start and InvokeRepeating timers on scaled game time, loads the scenes that the host
// builds, and saves PlayerPrefs to a file. It draws, plays and simulates nothing: an audio source,
// camera, renderer or particle system only holds the values that the scripts set.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// The object goes, with its timers, at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            EngineLoop.doomed.Add((GameObject)obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).keep = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return (T)FindObjectOfType(typeof(T));
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.all.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
        }

        // As in the engine, a destroyed object compares equal to null.
        static bool IsNull(Object obj)
        {
            return ReferenceEquals(obj, null) || obj.destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            return IsNull(a) ? IsNull(b) : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return base.Equals(other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;
        public string tag;

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public bool activeSelf { get { return active; } }
        public Transform transform { get { return GetComponent<Transform>(); } }

        public void SetActive(bool value)
        {
            active = value;
        }

        /// <summary>
        /// Every object of the game's scenes carries the engine components that its scripts ask
        /// for, so a missing one is added; a missing script is not.
        /// </summary>
        public T GetComponent<T>()
        {
            Component found = components.FirstOrDefault(c => c is T);
            if (ReferenceEquals(found, null) && !typeof(MonoBehaviour).IsAssignableFrom(typeof(T)))
            {
                found = AddComponent(typeof(T));
            }
            return (T)(object)found;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            var component = (Component)Activator.CreateInstance(componentType);
            component.name = name;
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return all.FirstOrDefault(g => g.active && g.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return all.FirstOrDefault(g => g.active && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Calls the named method, whatever its access, after time seconds and then every
        /// repeatRate seconds of scaled game time.
        /// </summary>
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            EngineLoop.timers.Add(new EngineLoop.Timer { owner = this, method = method, next = EngineLoop.now + time, period = repeatRate });
        }
    }

    /// <summary>
    /// The engine's loop: scenes load at the end of a frame, and timers run on scaled game time.
    /// The host registers a builder for each scene.
    /// </summary>
    public static class EngineLoop
    {
        public const float Frame = 0.01f;
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        internal static double now;
        internal static readonly List<Timer> timers = new List<Timer>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static int? pending;

        internal class Timer
        {
            public MonoBehaviour owner;
            public MethodInfo method;
            public double next;
            public float period;
        }

        /// <summary>
        /// Starts the game afresh at a scene: every object goes, those kept through loads too.
        /// </summary>
        public static void Boot(int scene)
        {
            GameObject.all.ForEach(g => g.keep = false);
            Time.timeScale = 1;
            pending = scene;
            EndFrame();
        }

        /// <summary>
        /// Advances game time frame by frame, running the due timers in order.
        /// </summary>
        public static void Wait(float seconds)
        {
            for (int frame = 0; frame < Math.Round(seconds / Frame); frame++)
            {
                now += Frame * Time.timeScale;
                Timer due;
                while (Time.timeScale > 0 && (due = timers.Where(t => t.next <= now + 1e-6).OrderBy(t => t.next).FirstOrDefault()) != null)
                {
                    due.next += due.period;
                    due.method.Invoke(due.owner, null);
                }
                EndFrame();
            }
        }

        /// <summary>
        /// Removes destroyed objects and loads a requested scene: its objects come from the
        /// scene's builder, then every new script gets Awake, and then Start.
        /// </summary>
        public static void EndFrame()
        {
            if (pending != null)
            {
                int scene = pending.Value;
                pending = null;
                doomed.AddRange(GameObject.all.Where(g => !g.keep));
                Sweep();
                int first = GameObject.all.Count;
                Scenes[scene]();
                List<MonoBehaviour> born = GameObject.all.Skip(first).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
                born.ForEach(s => Call(s, "Awake"));
                born.Where(s => !doomed.Contains(s.gameObject)).ToList().ForEach(s => Call(s, "Start"));
            }
            Sweep();
        }

        static void Sweep()
        {
            foreach (GameObject g in doomed)
            {
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
                GameObject.all.Remove(g);
                timers.RemoveAll(t => ReferenceEquals(t.owner.gameObject, g));
            }
            doomed.Clear();
        }

        static void Call(MonoBehaviour script, string methodName)
        {
            MethodInfo method = script.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            if (method != null)
            {
                method.Invoke(script, null);
            }
        }
    }

    public static class Time
    {
        public static float timeScale = 1;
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
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static float value { get { return (float)generator.NextDouble(); } }

        public static void InitState(int seed)
        {
            generator = new System.Random(seed);
        }

        public static int Range(int minInclusive, int maxExclusive)
        {
            return generator.Next(minInclusive, maxExclusive);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }

        public static float Sqrt(float f)
        {
            return (float)Math.Sqrt(f);
        }
    }

    /// <summary>
    /// Int and float values by key, read from a file on first use and written to it on Save. The
    /// file is PLAYERPREFS_FILE, or playerprefs.txt in the working folder.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; } }

        internal static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                    {
                        foreach (string[] line in File.ReadAllLines(FilePath).Select(l => l.Split('\t')))
                        {
                            values[line[0]] = line[1] == "int" ? int.Parse(line[2]) : (object)float.Parse(line[2], CultureInfo.InvariantCulture);
                        }
                    }
                }
                return values;
            }
        }

        public static int GetInt(string key)
        {
            return Values.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return Values.TryGetValue(key, out object value) && value is float f ? f : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            Values[key] = value;
        }

        public static void DeleteAll()
        {
            values = new Dictionary<string, object>();
        }

        public static void Save()
        {
            File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + (p.Value is int ? "int" : "float") + "\t" + Convert.ToString(p.Value, CultureInfo.InvariantCulture)));
        }
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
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
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        /// <summary>
        /// Hue, saturation and value, each 0 to 1, to RGB; the hue wraps round.
        /// </summary>
        public static Color HSVToRGB(float H, float S, float V, bool hdr)
        {
            float h = (H - (float)Math.Floor(H)) * 6f;
            int sector = (int)h % 6;
            float f = h - (int)h;
            float p = V * (1 - S), q = V * (1 - S * f), t = V * (1 - S * (1 - f));
            switch (sector)
            {
                case 0: return new Color(V, t, p, 1f);
                case 1: return new Color(q, V, p, 1f);
                case 2: return new Color(p, V, t, 1f);
                case 3: return new Color(p, q, V, 1f);
                case 4: return new Color(t, p, V, 1f);
                default: return new Color(V, p, q, 1f);
            }
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c)
        {
            return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            eulerAngles = new Vector3(eulerAngles.x + xAngle, eulerAngles.y + yAngle, eulerAngles.z + zAngle);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class AudioSource : Component
    {
        public float pitch = 1f;
        public float volume = 1f;
    }

    public class Animator : Component
    {
        /// <summary>
        /// No animation plays here.
        /// </summary>
        public void SetTrigger(string name)
        {
        }
    }

    public class Camera : Component
    {
        public float orthographicSize = 5f;
    }

    public class Material
    {
        public Color color;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class Collider : Component
    {
    }

    public class ParticleSystem : Component
    {
        public float startSpeed;
        float velocityXMultiplier;

        public VelocityOverLifetimeModule velocityOverLifetime { get { return new VelocityOverLifetimeModule(this); } }

        /// <summary>
        /// A view of its system: what is set here is set on the system.
        /// </summary>
        public struct VelocityOverLifetimeModule
        {
            readonly ParticleSystem system;

            internal VelocityOverLifetimeModule(ParticleSystem system)
            {
                this.system = system;
            }

            public float xMultiplier
            {
                get { return system.velocityXMultiplier; }
                set { system.velocityXMultiplier = value; }
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Image : Component
    {
        public Color color = new Color(1f, 1f, 1f, 1f);
    }

    public class Button : Component
    {
        public bool interactable = true;
    }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The scene loads at the end of the current frame.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            EngineLoop.pending = sceneBuildIndex;
        }

        public static void LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
        }
    }
}
