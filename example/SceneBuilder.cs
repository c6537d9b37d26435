// The host's part, in place of Unity's scene files: builds a scene's objects by the names and tags
// that the scripts look up, adds the scripts and sets the inspector fields that they read.
using System.Linq;
using UnityEngine;

/// <summary>The objects of a built scene that the host and the tests read or drive.</summary>
public class Scene
{
    public MonoBehaviour buttons;   // MainButtons in scene 0, GameDialogs in a level, none elsewhere
    public GameObject vehicle, introCamera, carCamera, pause, firstperson, finalPoint, parkingRef, arrow;
    public CarController car;
    public TextMesh timer, cash;
    public GameObject[] lives, dialogs, people, pads;
}

public static class SceneBuilder
{
    /// <summary>Loads scene index as Unity would and makes its objects: 0 the main menu, 3 to 22 a level.</summary>
    public static Scene Build(int index)
    {
        Application.LoadLevel(index);
        Scene s = new Scene();
        if (index == 0) s.buttons = new GameObject("menu").AddComponent<MainButtons>();
        else if (index >= 3 && index <= 22) BuildLevel(s);
        return s;
    }

    static GameObject Make(string name, float x, float y, float z, bool active = true, string tag = "Untagged", GameObject parent = null)
    {
        GameObject go = new GameObject(name);
        go.tag = tag;
        go.transform.position = new Vector3(x, y, z);
        if (parent != null) go.transform.parent = parent.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject Box(GameObject go, float width, float height, float depth)
    {
        go.AddComponent<Collider>().size = new Vector3(width, height, depth);
        return go;
    }

    static GameObject Person(string name, float x, bool active, string tag = "Untagged")
    {
        GameObject go = Make(name, x, -100, 0, active, tag);
        go.AddComponent<Animation>();
        return go;
    }

    static void BuildLevel(Scene s)
    {
        // The world lies below y = 0, out of the way of the screen rays that look for the pause button.
        Box(Make("ground", 0, -101, 0, tag: "ground"), 1000, 1, 1000);
        Box(Make("plane", 0, -102, 0, tag: "plane"), 1000, 1, 1000);
        Box(Make("water", -40, -100, 120, tag: "water"), 20, 2, 20);
        Box(Make("cone", 5, -100, 80), 1, 1, 1);
        Box(Make("lite", 0, -100, 100, tag: "lite"), 2, 2, 2);
        Box(Make("pick", 0, -100, 50, tag: "pick"), 4, 4, 4);
        GameObject destination = Box(Make("destination", 0, -100, 150), 4, 4, 4);
        Box(Make("Parking3", 20, -100, 200), 4, 4, 4);
        Box(Make("Parking2", 40, -100, 300), 4, 4, 4);
        s.parkingRef = Make("parkingRef", 22, -99, 205, tag: "parkref");
        s.finalPoint = Make("finalPoint", 40, -100, 300, false);
        GameObject arrow1 = Make("arrow1", 0, -95, 30), arrows2 = Make("arrows2", 0, -95, 160, false);
        s.arrow = Make("arrow", 0, -95, 0);
        TargetPod pod = s.arrow.AddComponent<TargetPod>();
        pod.arrowTarget = s.parkingRef;
        pod.arrowTarget2 = s.finalPoint;
        GameObject path = Make("path", 0, -100, 0);
        path.AddComponent<PathShow>();
        Make("waypoint1", 0, -100, 10, parent: path);
        Make("waypoint2", 0, -100, 20, parent: path);
        Make("waypoint3", 10, -100, 30, parent: path);

        // The boy and the girl stand until the intro seats them; the passenger is picked up on the way.
        GameObject boy = Person("boy", -3, true, "boy"), boySit = Person("boy_sit", -1, false);
        GameObject girl = Person("girl", -4, true, "girl"), girlSit = Person("girl_sit", 1, false);
        GameObject passenger = Person("passenger", 3, false, "girl"), passengerSit = Person("passenger_sit", 1, false);
        s.firstperson = Person("firstperson", 1, true);
        s.people = new[] { boy, boySit, girl, girlSit, passenger, passengerSit, s.firstperson };

        s.vehicle = Box(Make("vehicle", 0, -100, 0), 2, 2, 4);
        s.vehicle.AddComponent<Rigidbody>();
        s.vehicle.AddComponent<AudioSource>().clip = new AudioClip { name = "crash" };
        GameObject controls = Make("car_control", 0, -100, 0, false, parent: s.vehicle);
        s.car = controls.AddComponent<CarController>();
        s.car.divider = 270;   // a full turn of the wheel steers 1
        controls.AddComponent<Rotation>();

        s.timer = Make("timer", 400, 460, 0).AddComponent<TextMesh>();
        s.cash = Make("cash", 100, 460, 0).AddComponent<TextMesh>();
        s.lives = new[] { Make("life1", 600, 460, 0), Make("life2", 620, 460, 0), Make("life3", 640, 460, 0) };
        s.dialogs = new[] { "success", "failed", "timesup", "gameover", "paused", "allBG", "loading" }.Select(n => Make(n, 400, 240, 0, false)).ToArray();

        s.introCamera = Make("intro camera", 0, -90, -20);
        s.introCamera.AddComponent<Camera>();
        s.carCamera = Make("car camera", 0, 0, -10, tag: "MainCamera");
        Camera camera = s.carCamera.AddComponent<Camera>();
        GameObject controllers = Make("excavatorcontrollers", 0, 0, 0);
        s.pause = Box(Make("pause", 760, 440, 0, parent: controllers), 60, 60, 1);   // where the pause icon is on the screen
        s.pads = new[] { Make("gear", 700, 60, 0, parent: controllers), Make("brake", 620, 60, 0, parent: controllers), Make("race", 760, 60, 0, parent: controllers) };

        GameDialogs dialogs = s.carCamera.AddComponent<GameDialogs>();
        dialogs.success = s.dialogs[0];
        dialogs.failed = s.dialogs[1];
        dialogs.timesup = s.dialogs[2];
        dialogs.gameover = s.dialogs[3];
        dialogs.paused = s.dialogs[4];
        dialogs.allBG = s.dialogs[5];
        dialogs.loading = s.dialogs[6];
        dialogs.gearpad = s.pads[0];
        dialogs.breakpad = s.pads[1];
        dialogs.racepad = s.pads[2];
        s.buttons = dialogs;
        TimeController time = s.carCamera.AddComponent<TimeController>();
        time.timeTM = s.timer;
        time.cam = camera;
        time.buttonPaused = s.pause;
        CameraTarget follow = s.carCamera.AddComponent<CameraTarget>();
        follow.target = s.firstperson.transform;
        follow.target2 = s.vehicle.transform;

        Detection2 detection = s.vehicle.AddComponent<Detection2>();
        detection.personsit1 = passengerSit;
        detection.personstand2 = passenger;
        detection.arrow1 = arrow1;
        detection.arrows2 = arrows2;
        detection.destin = destination;
        detection.boy_stand = boy;
        detection.boy_sit = boySit;
        detection.boy_stand2 = girl;
        detection.boy_sit2 = girlSit;
        detection.tmCash = s.cash;
        detection.finalPoint = s.finalPoint;
        detection.firstperson = s.firstperson;
        detection.parkingRef = s.parkingRef;
        detection.jalnotraLife = s.lives;
        detection.lifeCount = 3;
        detection.failSound = new AudioClip { name = "fail" };

        camera_switch intro = Make("camera_switch", 0, 0, 0).AddComponent<camera_switch>();
        intro.stand_boy = boy;
        intro.sit_boy = boySit;
        intro.stand_girl = girl;
        intro.sit_girl = girlSit;
        intro.main_camera = s.introCamera;
        intro.car_camera = s.carCamera;
        intro.car_control = controls;
    }
}
