// A plain stand-in for the Unity engine, not Unity: only the members that src/ calls, plus what the
// host (example/) needs to set time and input. It draws nothing, plays nothing and runs no physics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void DontDestroyOnLoad(Object target) => SceneManagement.SceneManager.kept.Add(target);
    }

    public class GameObject : Object
    {
        // The live objects of the loaded scene, in the order they were made.
        public static readonly List<GameObject> live = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            live.Add(this);
        }

        public static GameObject Find(string name) => live.FirstOrDefault(o => o.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => live.Where(o => o.tag == tag).ToArray();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        // Calls the named method, public or not, on each component that has one.
        public void SendMessage(string methodName)
        {
            foreach (var component in components.ToArray())
            {
                component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(component, null);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class MonoBehaviour : Component { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        public Transform Find(string name) => GameObject.live.FirstOrDefault(o => o.transform.parent == this && o.name == name)?.transform;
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

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x:0.00}, {y:0.00})";
    }

    // Holds the Euler angles themselves, read back in [0, 360) as Unity gives them.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x % 360, y % 360, z % 360) };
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

        public static Color white => new Color(1, 1, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        public static Color green => new Color(0, 1, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f, 1);
    }

    public static class Mathf
    {
        public const float PI = MathF.PI;

        public static float Abs(float f) => Math.Abs(f);
        public static float Sin(float f) => MathF.Sin(f);
        public static float Clamp01(float value) => Math.Clamp(value, 0, 1);
    }

    // The host sets the frame's time and input.
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static Touch[] touches = new Touch[0];
        // Which mouse buttons went down this frame.
        public static bool[] buttonsDown = new bool[3];

        public static bool GetMouseButtonDown(int button) => buttonsDown[button];
    }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector3 position;
    }

    public enum TouchPhase { Began }

    // Maps screen to world one to one; its rays look along z.
    public class Camera
    {
        public static Camera main { get; } = new Camera();

        public Vector3 WorldToScreenPoint(Vector3 position) => position;
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
        public Ray ScreenPointToRay(Vector3 pos) => new Ray { origin = pos };
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Transform transform;
    }

    public class BoxCollider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public static class Physics
    {
        // Hits the first live object with a BoxCollider whose box, seen along z, holds the ray's origin.
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            var hit = GameObject.live.FirstOrDefault(o => o.GetComponent<BoxCollider>() is BoxCollider box
                && Math.Abs(ray.origin.x - o.transform.position.x) <= box.size.x / 2
                && Math.Abs(ray.origin.y - o.transform.position.y) <= box.size.y / 2);
            hitInfo = new RaycastHit { transform = hit?.transform };
            return hit != null;
        }
    }

    public class Rigidbody2D : Component
    {
        public bool simulated = true;
        public float gravityScale = 1;
        public float rotation => transform.rotation.eulerAngles.z;
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
        public bool enabled = true;
    }

    public class AudioClip : Object { }

    // Records what it would play.
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool playOnAwake = true;
        public float spatialBlend;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public static class Resources
    {
        // Finds Resources/<path>.* beside the program; the only assets here are sounds.
        public static Object Load(string path)
        {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var name = Path.GetFileName(path);
            return Directory.Exists(folder) && Directory.GetFiles(folder, name + ".*").Length > 0 ? new AudioClip { name = name } : null;
        }
    }

    // GUI.color keeps the last colour set; nothing is drawn.
    public static class GUI
    {
        public static Color color;

        public static void DrawTexture(Rect position, Texture2D image) { }
    }

    public struct Rect
    {
        public Rect(float x, float y, float width, float height) { }
    }

    public class Texture2D : Object
    {
        public static Texture2D whiteTexture { get; } = new Texture2D();
    }

    public static class Screen
    {
        public static int width = 1920, height = 1080;
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
        public Color color;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scenes loaded so far, for the host to read.
        public static readonly List<string> loaded = new List<string>();
        internal static readonly HashSet<Object> kept = new HashSet<Object>();

        // Reads no scene file: records the name and unloads every live object not kept by DontDestroyOnLoad.
        public static void LoadScene(string sceneName)
        {
            loaded.Add(sceneName);
            GameObject.live.RemoveAll(o => !kept.Contains(o));
        }
    }
}
