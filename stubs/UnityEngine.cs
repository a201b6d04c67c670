// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement),
// not Unity itself: only the members that the game's scripts and the host call. Engine is not a
// Unity type; it is the host's side, which registers scenes and runs frames as the Unity player does.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T FindObjectOfType<T>() where T : Component
        {
            return Engine.objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        /// <summary>
        /// The active objects of the open scene that carry the tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.Where(o => o.activeSelf && o.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        public Vector3 position { get; set; }

        public void Translate(float x, float y, float z)
        {
            position = new Vector3(position.x + x, position.y + y, position.z + z);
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

    public static class Time
    {
        /// <summary>
        /// The frame's seconds times timeScale.
        /// </summary>
        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    public enum KeyCode
    {
        A
    }

    public static class Input
    {
        public static bool GetKeyDown(string name)
        {
            return Engine.keys.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLowerInvariant());
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int in [min, max): the upper bound is excluded.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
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
        static string path = Path.Combine(AppContext.BaseDirectory, "persistent");

        /// <summary>
        /// An existing folder; the host may point it elsewhere.
        /// </summary>
        public static string persistentDataPath
        {
            get { Directory.CreateDirectory(path); return path; }
            set { path = value; }
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static void DeleteAll()
        {
            ints.Clear();
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        float level = 1f;

        public AudioClip clip { get; set; }
        public bool isPlaying { get; private set; }

        public float volume
        {
            get { return level; }
            set { level = Math.Clamp(value, 0f, 1f); }
        }

        public void Play()
        {
            isPlaying = true;
            Debug.Log("AudioSource " + name + " plays " + clip?.name);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            Debug.Log("AudioSource " + name + " plays once " + oneShot?.name);
        }
    }

    public class Animator : Behaviour
    {
    }

    /// <summary>
    /// The host's side of the stand-in: the open scene's objects, the scene builders by build index,
    /// the keys held down and the frame loop.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
        internal static int? pending;
        internal static int active;

        public static void AddScene(int buildIndex, Action build)
        {
            scenes[buildIndex] = build;
        }

        /// <summary>
        /// The key is held down during the next frame.
        /// </summary>
        public static void PressKey(string name)
        {
            keys.Add(name);
        }

        /// <summary>
        /// Start once on each active behaviour before its first Update, then Update on each active
        /// behaviour; a scene load asked for during the frame follows at its end.
        /// </summary>
        public static void Frame(float seconds)
        {
            Time.deltaTime = seconds * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.started && behaviour.gameObject.activeSelf && behaviour.enabled)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (behaviour.started && behaviour.gameObject.activeSelf && behaviour.enabled)
                {
                    Call(behaviour, "Update");
                }
            }
            keys.Clear();
            LoadPending();
        }

        /// <summary>
        /// Drops the open scene's objects and builds the scene that SceneManager.LoadScene asked for.
        /// </summary>
        public static void LoadPending()
        {
            if (pending == null)
            {
                return;
            }
            active = pending.Value;
            pending = null;
            objects.Clear();
            scenes[active]();
        }

        /// <summary>
        /// Clears the open scene, the keys, PlayerPrefs, the time scale, the Play Games sign-in and
        /// scores, and the ad flag, so that a new run starts as the app does.
        /// </summary>
        public static void Reset()
        {
            objects.Clear();
            keys.Clear();
            pending = null;
            PlayerPrefs.DeleteAll();
            Time.timeScale = 1f;
            Social.Reset();
            Advertisements.Advertisement.ready = true;
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        static void Call(MonoBehaviour behaviour, string method)
        {
            MethodInfo info = behaviour.GetType().GetMethod(method,
                BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                info?.Invoke(behaviour, null);
            }
            catch (TargetInvocationException e)
            {
                Debug.Log(e.InnerException);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; }
    }

    public class Image : Behaviour
    {
        public float fillAmount { get; set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Queued until the end of the frame, or until the host calls Engine.LoadPending.
        /// </summary>
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.pending = sceneBuildIndex;
        }

        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.active };
        }
    }
}
