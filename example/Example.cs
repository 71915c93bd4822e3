// The start: plays the host's part and no more. It builds scene 1 from the project's classes, reads commands from
// standard input, runs the frames, delivers the input and contacts, and prints a status line after each command.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Example
{
    /// <summary>
    /// Reassigned by every build, so after a reload it points at the new scene's UIManager, which
    /// Status reads.
    /// </summary>
    public static UIManager ui;
    static Text fpsText;
    static Transform player, arrow;

    /// <summary>
    /// Runs until standard input ends, when ReadLine gives null; every command, even an unknown
    /// one, is followed by one status line.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            Console.WriteLine(Status());
        }
    }

    public static void Start()
    {
        // The delegate must be set before LoadScene, which calls it; so calling Start again
        // rebuilds the same scene.
        SceneManager.build = Build;
        SceneManager.LoadScene(1);
    }

    // Scene 1: the objects, components and Inspector values that the scene file would hold.
    static void Build(int scene)
    {
        // The scene index is not read, so every load builds this same set of objects.
        ui = Thing("UI").AddComponent<UIManager>();
        ui.gameObject.AddComponent<AudioSource>();
        ui.clips = new[] { new AudioClip { name = "time up" } };
        ui.Points = Thing("Points").AddComponent<Text>();
        ui.time = Thing("Time").AddComponent<Text>();
        ui.highScore = Thing("HighScore").AddComponent<Text>();
        ui.EndScreenHighscore = Thing("EndScreenHighscore").AddComponent<Text>();
        ui.ScreenHighscore = Thing("ScreenHighscore").AddComponent<Text>();
        ui.GameoverScr = Thing("GameoverScr");
        ui.MainScreen = Thing("MainScreen");

        // The player starts at z -4, and the destination sits at z 6, the same z as the throwing
        // spot and InitialPosZ.
        player = Thing("Player", new Vector3(0, 0.89f, -4)).transform;
        PalyerMovement movement = Thing("PlayerMovement").AddComponent<PalyerMovement>();
        movement.Player = player;
        movement.PlayerDestination = Thing("Destination", new Vector3(0, 0.89f, 6)).transform;
        movement.step = 2.5f;

        BallThrough through = Thing("BallThrough").AddComponent<BallThrough>();
        through.player = player.gameObject;
        through.Spots = Thing("Spot", new Vector3(0, 1.5f, 6));
        through.InitialPosX = 0;
        through.InitialPosZ = 6;
        through.ConstSpeedX = 1;
        through.ConstSpeedZ = 4;
        // The order here is the order the tests expect throws to take, wrapping back to Ball after
        // FireBall.
        through.Balls = Array.ConvertAll(new[] { "Ball", "Ball1", "Ball2", "Ball3", "Ball4", "FireBall" }, Prefab);

        // Arrow and the speed zones get colliders so that an "enter Arrow slow" command can hand
        // each side the other's Collider.
        arrow = Meeting("Arrow").transform;
        arrow.gameObject.AddComponent<Speedcontroller>();
        Thing("SpeedBar").AddComponent<SpeedBar>().Arrow = arrow;
        Meeting("slow");
        Meeting("good");
        Meeting("fast");

        Meeting("Net").AddComponent<Score>();
        Meeting("Hoop");
        Meeting("floor").AddComponent<ground>();
        Meeting("stand");

        fpsText = Thing("FPSText").AddComponent<Text>();
        Thing("FPS").AddComponent<fps>().fpsText = fpsText;
        GameObject rig = Thing("CameraRig");
        rig.AddComponent<OVRModeParms>();
        rig.AddComponent<OVRMonoscopic>();
        rig.AddComponent<OVRResetOrientation>();
        Thing("WaitCursor").AddComponent<OVRWaitCursor>();
    }

    /// <summary>
    /// Name and tag are both set to the given string, since commands find objects by tag; with no
    /// position given, the object sits at the origin.
    /// </summary>
    static GameObject Thing(string tag, Vector3 position = new Vector3())
    {
        GameObject thing = new GameObject(tag) { tag = tag };
        thing.transform.position = position;
        return thing;
    }

    /// <summary>
    /// The Collider is what "enter" hands to OnTriggerEnter; without it, the receiver would get
    /// null.
    /// </summary>
    static GameObject Meeting(string tag)
    {
        GameObject thing = Thing(tag);
        thing.AddComponent<Collider>();
        return thing;
    }

    // A prefab is an asset, not a scene object.
    static Rigidbody Prefab(string tag)
    {
        GameObject ball = Meeting(tag);
        // The GameObject constructor adds every new object to the scene list. Taking the ball out
        // keeps it from running Start or Update, from being found by tag and from showing in the
        // status.
        PlayerLoop.objects.Remove(ball);
        ball.AddComponent<AudioSource>();
        ball.AddComponent<BallDestroy>().clips = new[] { new AudioClip { name = "stand" }, new AudioClip { name = "floor" }, new AudioClip { name = "hoop" } };
        // The Rigidbody is returned because Balls is an array of Rigidbody.
        return ball.AddComponent<Rigidbody>();
    }

    public static void Run(string command)
    {
        command = command.Trim();
        // Runs of spaces are ignored, so "wait   2" reads as "wait 2"; a blank line leaves no
        // words and ends as an unknown command.
        string[] word = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string verb = word.Length > 0 ? word[0] : "";
        if (word.Length == 2 && verb == "wait" && float.TryParse(word[1], out float seconds))
        {
            // Each frame advances Time.time by deltaTime, so the frame count is seconds over
            // deltaTime, rounded. At 0.02 s, "wait 3.9" runs 195 frames and "wait 0.02" runs one;
            // zero or negative seconds run none.
            for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0; i--) PlayerLoop.Frame();
        }
        else if (word.Length == 2 && verb == "key" && Enum.TryParse(word[1], out KeyCode key))
        {
            // The key counts as released in this one frame only; the player loop clears it when
            // the frame ends, as it does for buttons and clicks.
            Input.keyUp = key;
            PlayerLoop.Frame();
        }
        else if (word.Length == 2 && verb == "button" && Enum.TryParse(word[1], out OVRInput.RawButton button))
        {
            OVRInput.pressed = button;
            PlayerLoop.Frame();
        }
        else if (word.Length == 3 && (verb == "enter" || verb == "touch"))
        {
            // FindWithTag finds only active objects still in the scene, so a prefab's tag is
            // reported as missing.
            GameObject a = GameObject.FindWithTag(word[1]), b = GameObject.FindWithTag(word[2]);
            // When both are missing, only the first tag is named.
            if (a == null || b == null) Console.WriteLine("no object tagged " + (a == null ? word[1] : word[2]));
            else if (verb == "enter") PlayerLoop.Frame(() => { a.SendMessage("OnTriggerEnter", b.GetComponent<Collider>()); b.SendMessage("OnTriggerEnter", a.GetComponent<Collider>()); });
            else PlayerLoop.Frame(() => { a.SendMessage("OnCollisionEnter", new Collision { transform = b.transform }); b.SendMessage("OnCollisionEnter", new Collision { transform = a.transform }); });
        }
        else if (command == "play") ui.playgame();
        else if (command == "restart")
        {
            ui.GameOver();
            // One frame runs after GameOver, so behaviours then in the scene get their first Start
            // before the status is read.
            PlayerLoop.Frame();
        }
        else if (command == "click")
        {
            Input.mouseButtonUp = 0;
            PlayerLoop.Frame();
        }
        else if (command == "powersave") OVRPlugin.powerSaving = true;
        else if (command == "nohmd") OVRManager.isHmdPresent = false;
        else Console.WriteLine("unknown command: " + command);
    }

    public static string Status()
    {
        string balls = "";
        // Only scene objects are listed, so prefabs never show; each ball prints as its tag
        // followed directly by its velocity, as in "Ball(0.00, 0.00, 7.50)".
        foreach (GameObject o in PlayerLoop.objects)
        {
            Rigidbody ball = o.GetComponent<Rigidbody>();
            if (ball != null) balls += " " + o.tag + ball.velocity;
        }
        return "time=" + ui.time.text + " points=" + ui.Points.text + " high=" + ui.highScore.text + " end=" + ui.EndScreenHighscore.text
            + " best=" + ui.ScreenHighscore.text + " fps=" + fpsText.text + " menu=" + (ui.MainScreen.activeSelf ? "on" : "off")
            + " gameover=" + (ui.GameoverScr.activeSelf ? "on" : "off") + " player=" + player.position + " arrow=" + arrow.position.x.ToString("F2")
            + " bar=" + SpeedBar.SpeedCoundDown.ToString("F2") + " speed=" + Speedcontroller.speedcount.ToString("F2") + " balls=" + balls.Trim();
    }
}
