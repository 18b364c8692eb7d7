// Stand-in for the Unity engine: only the members the game's scripts call, plus the scene
// registry and the frame loop (Engine) that the example uses to do the engine's part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Here this is only a null check. Unity's operator also gives false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return (object)o != null;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            return Engine.Active<T>().FirstOrDefault();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        public readonly List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Nothing is sent here. Unity calls Awake and OnEnable at once on an active object, while
        /// this stub sends them only from Engine.Load or SetActive.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(t => t.gameObject.Tree()));
        }

        /// <summary>
        /// Sends OnEnable (after Awake, the first time) or OnDisable to the behaviours of this
        /// object and its children whose activeInHierarchy changes.
        /// </summary>
        public void SetActive(bool value)
        {
            var wasActive = Tree().Where(g => g.activeInHierarchy).ToList();
            active = value;
            if (Engine.loading) return;
            foreach (var g in value ? Tree().Where(g => g.activeInHierarchy).Except(wasActive).ToList() : wasActive)
            {
                foreach (var b in g.components.OfType<MonoBehaviour>()) Engine.Enable(b, value);
            }
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here. Unity by default logs an
            // error when a message has no receiver.
            foreach (var c in components.ToList()) Engine.Send(c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            // Here the old parent keeps this child in its list and null throws. Unity detaches the
            // child from its old parent and accepts null.
            set { parentTransform = value; value.children.Add(this); }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
        }
    }

    public class Sprite : Object
    {
    }

    public class Material : Object
    {
        public Texture mainTexture;

        public Material()
        {
        }

        public Material(Material source)
        {
            name = source.name + " (Instance)";
            mainTexture = source.mainTexture;
        }
    }

    /// <summary>
    /// Reading materials or material gives the renderer its own copies, once; assigning puts the
    /// given materials back in place.
    /// </summary>
    public class Renderer : Component
    {
        Material[] mats = new Material[1];
        bool instanced;

        public Material[] materials
        {
            get
            {
                if (!instanced)
                {
                    mats = mats.Select(m => new Material(m)).ToArray();
                    instanced = true;
                }
                return (Material[])mats.Clone();
            }
            set { mats = (Material[])value.Clone(); instanced = false; }
        }

        public Material material { get { return materials[0]; } set { mats[0] = value; } }

        public Material sharedMaterial { get { return mats[0]; } }

        public Material[] sharedMaterials { get { return mats; } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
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

        public static Color white { get { return new Color(1, 1, 1, 1); } }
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
            return "(" + x + ", " + y + ", " + z + ")";
        }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();

        public static int Range(int min, int max)
        {
            return rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            return min + (float)rng.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    /// <summary>
    /// Only ints, kept in memory for the life of the process. Unity also stores floats and strings
    /// and saves them to disk.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key);
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public static class Application
    {
        public static string persistentDataPath
        {
            // A fixed folder under the system temp directory, created on each read and shared by
            // every run. Unity gives each application its own folder.
            get { return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "boxing-game")).FullName; }
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
    }

    /// <summary>
    /// The engine's part: the loaded scene's objects, the scenes by name, and one frame of the
    /// player loop.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        public static string SceneName;
        internal static string pendingScene;
        internal static bool loading;

        /// <summary>
        /// Starts new behaviours, runs the input, starts what it enabled, updates every active
        /// behaviour, then loads a scene asked for during the frame.
        /// </summary>
        public static void Frame(Action input)
        {
            StartNew();
            input();
            StartNew();
            foreach (var b in Behaviours().Where(b => b.started && b.gameObject.activeInHierarchy)) Send(b, "Update");
            if (pendingScene != null) Load(pendingScene);
        }

        public static void Load(string scene)
        {
            pendingScene = null;
            foreach (var b in Behaviours()) Send(b, "OnDisable");
            Objects.Clear();
            loading = true;
            Scenes[scene]();
            loading = false;
            SceneName = scene;
            foreach (var b in Behaviours().Where(b => b.gameObject.activeInHierarchy)) Enable(b, true);
        }

        internal static IEnumerable<T> Active<T>()
        {
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>();
        }

        static List<MonoBehaviour> Behaviours()
        {
            return Active<MonoBehaviour>().ToList();
        }

        static void StartNew()
        {
            foreach (var b in Behaviours().Where(b => !b.started && b.gameObject.activeInHierarchy))
            {
                b.started = true;
                Send(b, "Start");
            }
        }

        internal static void Enable(MonoBehaviour b, bool value)
        {
            if (value && !b.awoken)
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            Send(b, value ? "OnEnable" : "OnDisable");
        }

        /// <summary>
        /// Calls the named method, public or not, if the component has it; an exception is logged
        /// and the frame goes on.
        /// </summary>
        internal static void Send(Component c, string method, object value = null)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try
            {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public float fillAmount = 1f;
    }
}
