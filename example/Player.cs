// The host's part, in place of Unity's player: feeds a player's input to the scene, runs its frames
// and tells after each input what a player would see.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Player
{
    public const float FrameTime = 0.02f;
    public Scene scene;
    readonly bool android;
    readonly TextWriter output;
    int loads;

    public Player(int level, bool android, TextWriter output)
    {
        this.android = android;
        this.output = output;
        Application.platform = android ? RuntimePlatform.Android : RuntimePlatform.WindowsEditor;
        Input.mouseHeld = false;
        Input.touches.Clear();
        Input.keysHeld.Clear();
        Input.horizontal = 0;
        Load(level);
    }

    void Load(int level)
    {
        scene = SceneBuilder.Build(level);
        loads = Application.loads;
        if (scene.buttons == null) output.WriteLine("scene " + level + " has no scripts of this project");
    }

    /// <summary>Plays one line of input and prints the status line; when the level changed, builds the new scene.</summary>
    public void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string problem;
        try { problem = Apply(words); }
        catch (FormatException) { problem = "can't use '" + line + "': a number is missing"; }
        if (problem != null)
        {
            output.WriteLine(problem);
            return;
        }
        output.WriteLine(Status());
        if (Application.loads != loads) Load(Application.loadedLevel);
    }

    string Apply(string[] w)
    {
        string name = w.Length > 1 ? w[1] : "";
        switch (w[0])
        {
            case "wait":
                for (int i = Math.Max(1, (int)Math.Round(Number(w, 1) / FrameTime)); i > 1; i--) Frame();
                break;
            case "press":
                Pointer(TouchPhase.Began, Number(w, 1), Number(w, 2));
                break;
            case "move":
                Pointer(TouchPhase.Moved, Number(w, 1), Number(w, 2));
                break;
            case "release":
                Pointer(TouchPhase.Ended, Input.mousePosition.x, Input.mousePosition.y);
                break;
            case "key":
                int axis = Array.IndexOf(new[] { "left", "none", "right" }, name);
                if (axis < 0) return "key takes left, right or none";
                Input.horizontal = axis - 1;
                break;
            case "back":
                Input.keysHeld.Add(KeyCode.Escape);
                Frame();
                Input.keysHeld.Remove(KeyCode.Escape);
                break;
            case "enter":
            case "hit":
            case "leave":
                if (scene.vehicle == null) return "there is no vehicle in this scene";
                GameObject target = GameObject.Find(name);
                Collider collider = target == null ? null : target.GetComponent<Collider>();
                if (collider == null) return "nothing named '" + name + "' to " + w[0] + " in this scene";
                string message = w[0] == "enter" ? "OnTriggerEnter" : w[0] == "hit" ? "OnCollisionEnter" : "OnCollisionExit";
                object value = w[0] == "enter" ? collider : new Collision(collider);
                Frame(() => scene.vehicle.SendMessage(message, value));
                return null;
            case "button":
                MethodInfo click = scene.buttons == null ? null : scene.buttons.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
                if (click == null) return "no button '" + name + "' in this scene";
                Frame(() => click.Invoke(scene.buttons, null));
                return null;
            default:
                return "unknown input '" + w[0] + "': use wait, press, move, release, key, back, enter, hit, leave or button";
        }
        Frame();
        return null;
    }

    static float Number(string[] words, int i) { return float.Parse(words.Length > i ? words[i] : "", CultureInfo.InvariantCulture); }

    /// <summary>The pointer in screen pixels from the bottom left: the mouse in the editor; on Android a
    /// touch, which drives the mouse too, as in Unity.</summary>
    void Pointer(TouchPhase phase, float x, float y)
    {
        bool touching = Input.touches.Count > 0;
        Input.mousePosition = new Vector3(x, y, 0);
        if (phase != TouchPhase.Moved) Input.mouseHeld = phase == TouchPhase.Began;
        Input.touches.Clear();
        if (android && (touching || phase == TouchPhase.Began)) Input.touches.Add(new Touch { phase = phase, position = new Vector2(x, y) });
    }

    void Frame(Action events = null)
    {
        Host.RunFrame(FrameTime, events);
        // A touch that began or moved stands still in the next frame; one that ended is gone.
        Input.touches.RemoveAll(t => t.phase == TouchPhase.Ended);
        for (int i = 0; i < Input.touches.Count; i++) Input.touches[i] = new Touch { phase = TouchPhase.Stationary, position = Input.touches[i].position };
    }

    public string Status()
    {
        CultureInfo c = CultureInfo.InvariantCulture;
        string status = "t=" + Time.time.ToString("0.00", c) + " level=" + Application.loadedLevel;
        if (scene.vehicle == null) return status;
        return status
            + " camera=" + (scene.introCamera.activeSelf ? "intro" : "car")
            + " timer=" + scene.timer.text + " cash=" + scene.cash.text
            + " lives=" + scene.lives.Count(life => life.activeSelf)
            + " dialog=" + Shown(scene.dialogs) + " people=" + Shown(scene.people)
            + " held=" + (scene.vehicle.GetComponent<Rigidbody>().isKinematic ? "yes" : "no")
            + " wheel=" + (GUI.drawn.Count == 0 ? "hidden" : GUI.drawn.Last().angle.ToString("0.##", c))
            + " steer=" + scene.car.steer.ToString("0.###", c);
    }

    static string Shown(GameObject[] objects)
    {
        string names = string.Join(",", objects.Where(o => o.activeSelf).Select(o => o.name));
        return names == "" ? "none" : names;
    }
}
