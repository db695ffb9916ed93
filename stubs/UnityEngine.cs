// A plain stand-in of the Unity engine, which does not run here. It holds only the members that
// the game's scripts, the example and the tests call, and does the engine's own work in a small
// form: the scene's objects, the frame loop, input, scene loading and the controls drawn.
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

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.SelectMany(o => o.components).OfType<T>().ToArray();
        }

        /// <summary>
        /// Removes the object at once; Unity's Destroy waits until after the current Update loop.
        /// </summary>
        public static void Destroy(GameObject gameObject)
        {
            Engine.objects.Remove(gameObject);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((this, methodName, Time.time + time));
        }

        // Unity's message methods (Awake, Start, Update, OnGUI) are private, so they are called by name.
        internal void Send(string message)
        {
            MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null) method.Invoke(this, null);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            (component as MonoBehaviour)?.Send("Awake");
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
    }

    public class Camera : Behaviour
    {
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(); } }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;

        public void Play() { Console.WriteLine("Sound plays on " + gameObject.name + " at volume " + volume); }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;
        public Color color = new Color(.5f, .5f, .5f, .5f);
    }

    public class Texture : Object { }

    public class Font : Object { }

    public class GUISkin : Object
    {
        public GUIStyle button = new GUIStyle();
    }

    public class GUIStyle
    {
        public Font font;
        public int fontSize;
        public RectOffset padding;
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUIStyleState
    {
        public Color textColor;
    }

    public class RectOffset
    {
        public int left, right, top, bottom;

        public RectOffset(int left, int right, int top, int bottom)
        {
            this.left = left; this.right = right; this.top = top; this.bottom = bottom;
        }
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }

        public bool Contains(Vector3 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        public override string ToString() { return $"({x:0.#}, {y:0.#}, {width:0.#}, {height:0.#})"; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public static class Mathf
    {
        public static float Max(float a, float b) { return Math.Max(a, b); }

        public static int RoundToInt(float f) { return (int)Math.Round(f); }

        public static float Lerp(float a, float b, float t) { return a + (b - a) * Math.Clamp(t, 0, 1); }
    }

    public static class Screen
    {
        /// <summary>
        /// Plain fields the host sets; in Unity they are read-only and come from the display.
        /// </summary>
        public static int width, height;
    }

    public static class Time
    {
        public static float time;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float value { get { return (float)generator.NextDouble(); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        // Host: the text file that Save writes, one "key=value" a line; setting it reads the file back.
        public static string path
        {
            set
            {
                file = value;
                values.Clear();
                if (!File.Exists(file)) return;
                foreach (string line in File.ReadAllLines(file))
                {
                    int at = line.IndexOf('=');
                    if (at > 0) values[line.Substring(0, at)] = line.Substring(at + 1);
                }
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        /// <summary>
        /// Parses whatever string the key holds, so after SetString with "5" this gives 5; Unity
        /// keeps int and string prefs apart and would give 0.
        /// </summary>
        public static int GetInt(string key)
        {
            int.TryParse(GetString(key), out int value);
            return value;
        }

        public static string GetString(string key) { return values.TryGetValue(key, out string value) ? value : ""; }

        public static void SetInt(string key, int value) { values[key] = value.ToString(); }

        public static void SetString(string key, string value) { values[key] = value; }

        public static void Save()
        {
            if (file != null) File.WriteAllLines(file, values.Select(pair => pair.Key + "=" + pair.Value));
        }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Application
    {
        public static int loadedLevel;
        public static string loadedLevelName;
        public static bool isEditor;
        // Host: builds the objects of the scene that has just loaded.
        public static Action sceneLoader;
        static Action pending;

        public static void LoadLevel(int index) { pending = () => Load(index, null); }

        public static void LoadLevel(string name) { pending = () => Load(-1, name); }

        static void Load(int index, string name)
        {
            Engine.objects.Clear();
            Engine.invokes.Clear();
            GUI.drawn.Clear();
            // A load by index leaves the name null and a load by name sets the index to -1; Unity
            // fills in both for the loaded scene.
            loadedLevel = index;
            loadedLevelName = name;
            Console.WriteLine("Loading level " + (name ?? index.ToString()));
            if (sceneLoader != null) sceneLoader();
        }

        internal static void EndFrame()
        {
            Action load = pending;
            pending = null;
            if (load != null) load();
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        static bool mouseDown;
        static string buttonDown;

        /// <summary>
        /// An unknown name just gives false; Unity throws an ArgumentException for a button not set
        /// up in the Input Manager.
        /// </summary>
        public static bool GetButtonDown(string buttonName) { return buttonName == buttonDown; }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseDown; }

        // Host: mouse button 0 goes down at x, y (screen coordinates, origin bottom-left) in the next frame.
        public static void Click(float x, float y)
        {
            mousePosition = new Vector3(x, y, 0);
            mouseDown = true;
        }

        // Host: the named button goes down in the next frame.
        public static void Press(string buttonName) { buttonDown = buttonName; }

        internal static void EndFrame()
        {
            mouseDown = false;
            buttonDown = null;
        }
    }

    public static class GUI
    {
        public static GUISkin skin;
        // Host: each control drawn in the last frame, with its rect on the screen.
        public static readonly List<(string kind, string text, Rect rect)> drawn = new List<(string, string, Rect)>();
        static readonly Stack<Rect> groups = new Stack<Rect>();

        /// <summary>
        /// True in the frame the mouse goes down in the rect; Unity's GUI.Button reports the click
        /// when the mouse is released over it.
        /// </summary>
        public static bool Button(Rect position, string text) { return Clicked(Draw("Button", text, position)); }

        public static void Label(Rect position, string text) { Draw("Label", text, position); }

        /// <summary>
        /// The style is ignored; Unity draws the text with it.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            Rect rect = Draw("Slider", value.ToString("0.##"), position);
            if (!Clicked(rect)) return value;
            // A press inside sets the value once from where along the rect it lands, with no drag
            // or thumb width, unlike Unity's slider.
            return leftValue + (rightValue - leftValue) * (Input.mousePosition.x - rect.x) / rect.width;
        }

        public static void BeginGroup(Rect position) { groups.Push(OnScreen(position)); }

        public static void EndGroup() { groups.Pop(); }

        static Rect OnScreen(Rect position)
        {
            if (groups.Count == 0) return position;
            return new Rect(groups.Peek().x + position.x, groups.Peek().y + position.y, position.width, position.height);
        }

        static Rect Draw(string kind, string text, Rect position)
        {
            Rect rect = OnScreen(position);
            drawn.Add((kind, text, rect));
            return rect;
        }

        static bool Clicked(Rect rect)
        {
            return Input.GetMouseButtonDown(0) &&
                   rect.Contains(new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0));
        }
    }

    public static class GUILayout
    {
        const float rowHeight = 40;
        static float width, nextRow;

        public static void BeginArea(Rect screenRect)
        {
            GUI.BeginGroup(screenRect);
            width = screenRect.width;
            nextRow = 0;
        }

        public static bool Button(string text)
        {
            // Each button is one 40-pixel row the full width of the area; Unity sizes each from
            // its content and the skin.
            nextRow += rowHeight;
            return GUI.Button(new Rect(0, nextRow - rowHeight, width, rowHeight), text);
        }

        public static void EndArea() { GUI.EndGroup(); }
    }

    // Host: the scene's objects and the frame loop.
    public static class Engine
    {
        public const float step = 0.02f;
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes =
            new List<(MonoBehaviour, string, float)>();

        public static void Frame()
        {
            Time.time += step;
            foreach (MonoBehaviour behaviour in Live())
            {
                if (behaviour.started) continue;
                behaviour.started = true;
                behaviour.Send("Start");
            }
            foreach (var call in invokes.Where(call => call.due <= Time.time).ToArray())
            {
                invokes.Remove(call);
                if (objects.Contains(call.target.gameObject)) call.target.Send(call.method);
            }
            foreach (MonoBehaviour behaviour in Live()) behaviour.Send("Update");
            GUI.drawn.Clear();
            foreach (MonoBehaviour behaviour in Live()) behaviour.Send("OnGUI");
            Input.EndFrame();
            Application.EndFrame();
        }

        // The enabled behaviours, each checked again as it is reached, since one may destroy another.
        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray()
                .Where(behaviour => behaviour.enabled && objects.Contains(behaviour.gameObject));
        }
    }
}
