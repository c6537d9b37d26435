// Stand-in for the Unity engine, not Unity itself: time, input, screen, levels, saved settings,
// resources, drawing and ray casts, and Host.RunFrame, the stand-in's own call that runs one frame
// the way Unity's player loop would. The host's part (example/) sets the input and runs the frames.
using System;
using System.Buffers.Binary;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        /// <summary>Scaled time since the program started.</summary>
        public static float time { get { return (float)now; } }

        internal static void Advance(float dt)
        {
            deltaTime = dt * timeScale;
            now += deltaTime;
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public enum KeyCode { Escape = 27 }
    public enum RuntimePlatform { OSXEditor = 0, WindowsEditor = 7, Android = 11 }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>State that the host sets before a frame; Down and Up are the change since the last frame.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static float horizontal;
        public static readonly List<Touch> touches = new List<Touch>();
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static bool mouseWasHeld;
        static readonly HashSet<KeyCode> keysWereHeld = new HashSet<KeyCode>();

        public static int touchCount { get { return touches.Count; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static float GetAxis(string axisName) { return axisName == "Horizontal" ? horizontal : 0; }
        public static bool GetMouseButton(int button) { return button == 0 && mouseHeld; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseHeld && !mouseWasHeld; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouseHeld && mouseWasHeld; }
        public static bool GetKeyDown(KeyCode key) { return keysHeld.Contains(key) && !keysWereHeld.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return !keysHeld.Contains(key) && keysWereHeld.Contains(key); }

        internal static void EndFrame()
        {
            mouseWasHeld = mouseHeld;
            keysWereHeld.Clear();
            keysWereHeld.UnionWith(keysHeld);
        }
    }

    public static class Screen
    {
        public static int width = 800, height = 480;
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        public static int loadedLevel { get; private set; }
        /// <summary>How many times a level was loaded, so the host sees a reload of the same one.</summary>
        public static int loads { get; private set; }

        /// <summary>Takes every object of the current scene out; the host then builds the new one.</summary>
        public static void LoadLevel(int index)
        {
            loadedLevel = index;
            loads++;
            foreach (GameObject go in GameObject.scene) go.removed = true;
            GameObject.scene.Clear();
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) { int value; return ints.TryGetValue(key, out value) ? value : 0; }
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Resources
    {
        /// <summary>Resources/NAME.png beside the program as a Texture2D of its size, or null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            if (systemTypeInstance != typeof(Texture2D) || !File.Exists(file)) return null;
            byte[] png = File.ReadAllBytes(file);
            // A PNG's width and height stand big-endian at bytes 16 and 20, in its IHDR chunk.
            return new Texture2D(BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))) { name = path };
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class GUI
    {
        public struct Drawing
        {
            public Texture texture;
            public Rect rect;
            public float angle;
        }

        /// <summary>What was drawn in the last frame.</summary>
        public static readonly List<Drawing> drawn = new List<Drawing>();
        public static Color color;
        public static int depth;

        public static void DrawTexture(Rect position, Texture image) { drawn.Add(new Drawing { texture = image, rect = position, angle = GUIUtility.angle }); }
    }

    public static class GUIUtility
    {
        /// <summary>The rotation of the GUI, reset before each OnGUI.</summary>
        internal static float angle;
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint) { GUIUtility.angle += angle; }
    }

    public static class Gizmos
    {
        /// <summary>The lines drawn in the last frame.</summary>
        public static readonly List<(Vector3 from, Vector3 to)> lines = new List<(Vector3 from, Vector3 to)>();
        public static void DrawLine(Vector3 from, Vector3 to) { lines.Add((from, to)); }
    }

    public static class Physics
    {
        /// <summary>The nearest active collider that the ray crosses.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue, distance;
            foreach (GameObject go in GameObject.scene)
            {
                Collider collider = go.GetComponent<Collider>();
                if (collider != null && go.activeInHierarchy && collider.Crosses(ray, out distance) && distance < nearest)
                {
                    nearest = distance;
                    hitInfo.collider = collider;
                }
            }
            return hitInfo.collider != null;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Stand-in only: Unity's player loop, one frame a call.</summary>
    public static class Host
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double resumeAt;
        }

        static readonly List<Routine> routines = new List<Routine>();

        /// <summary>Runs a coroutine at once to its first yield.</summary>
        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body) { Step(new Routine { owner = owner, body = body }); }

        static void Step(Routine routine)
        {
            routines.Remove(routine);
            try
            {
                if (!routine.body.MoveNext()) return;
            }
            catch (Exception e)
            {
                Debug.Log(e);
                return;
            }
            WaitForSeconds wait = routine.body.Current as WaitForSeconds;
            // Waits count scaled time, so a timeScale of 0 stalls them.
            routine.resumeAt = Time.now + (wait == null ? 0 : wait.seconds);
            routines.Add(routine);
        }

        /// <summary>One frame of dt seconds: Start before the first Update, the host's events (physics
        /// messages, clicks), Update, due coroutines, OnGUI and OnDrawGizmos, for each behaviour whose
        /// object is active in the scene.</summary>
        public static void RunFrame(float dt, Action events = null)
        {
            Time.Advance(dt);
            GUI.drawn.Clear();
            Gizmos.lines.Clear();
            foreach (MonoBehaviour b in Live().Where(b => !b.started).ToList())
            {
                b.started = true;
                b.Call("Start", null);
            }
            if (events != null) events();
            foreach (MonoBehaviour b in Live().Where(b => b.started)) b.Call("Update", null);
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.gameObject.removed) routines.Remove(routine);
                else if (Time.now + 1e-6 >= routine.resumeAt) Step(routine);
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started))
            {
                GUIUtility.angle = 0;
                b.Call("OnGUI", null);
            }
            foreach (MonoBehaviour b in Live()) b.Call("OnDrawGizmos", null);
            Input.EndFrame();
        }

        /// <summary>The behaviours active in the scene now; one removed or turned off meanwhile is skipped.</summary>
        static IEnumerable<MonoBehaviour> Live()
        {
            foreach (MonoBehaviour b in GameObject.scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
                if (!b.gameObject.removed && b.gameObject.activeInHierarchy) yield return b;
        }
    }
}
