// The host's part of the Unity engine for this game, not the engine: it builds each scene's
// objects as Unity would load them from the scene, runs the frames, and turns typed commands into
// taps, swipes, triggers and button clicks. Sounds and art are named blank placeholders.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    /// <summary>
    /// Every command that does something runs one frame of this length, and wait turns seconds into
    /// a count of these frames: 0.5 seconds is 25 frames.
    /// </summary>
    const float FrameLength = 0.02f;
    /// <summary>
    /// Printed whenever the command word is unknown or the numbers given to it do not parse.
    /// </summary>
    const string Commands = "commands: click METHOD | type TEXT | swipe X1 Y1 X2 Y2 | enter TAG | hit TAG | end OBJECT | wait SECONDS | quit";
    /// <summary>
    /// The ten scene names that BuildKick builds, Penalty Kick first; B1, for instance, becomes
    /// "Free Kick at B1 Position".
    /// </summary>
    static readonly string[] KickScenes = "B1 B2 C D1 D2 D3 D4 E1 E2".Split().Select(p => $"Free Kick at {p} Position").Prepend("Penalty Kick").ToArray();

    public static void Main()
    {
        Start();
        // Reads until a command or a script sets Engine.quit, or until the input ends and ReadLine
        // gives null.
        for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) Command(line);
    }

    /// <summary>Opens the game on its first scene, the intro.</summary>
    public static void Start()
    {
        // Resetting quit lets Start open a new game after an earlier one quit, as each test's
        // constructor does.
        Engine.quit = false;
        // The callback has to be set before the load, because loading a scene calls it to create
        // the scene's objects.
        Engine.build = Build;
        SceneManager.LoadScene("Intro");
        // One frame wakes and starts the intro's scripts before any command comes in.
        Engine.Frame(FrameLength);
    }

    /// <summary>Carries out one typed command, then runs a frame.</summary>
    public static void Command(string line)
    {
        // Splits into at most two parts, the command word and the rest, so typed text keeps its
        // spaces; an empty line gives an empty word, which falls to the usage text.
        var words = line.Trim().Split(' ', 2);
        var arg = words.Length > 1 ? words[1] : "";
        try
        {
            switch (words[0])
            {
                case "click": Click(arg); break;
                // Sets the first input field among the scene's objects, shown or not; with none,
                // First throws and the command answers nothing.
                case "type": Engine.objects.SelectMany(o => o.GetComponents<InputField>()).First().text = arg; break;
                case "swipe": Swipe(arg.Split(' ').Select(Number).ToArray()); break;
                // FindGameObjectWithTag sees only active objects; a tag with none gives null,
                // GetComponent on it throws, and the line ends in the second catch.
                case "enter": Ball().SendMessage("OnTriggerEnter", GameObject.FindGameObjectWithTag(arg).GetComponent<Collider>()); break;
                // A Collision holding null would be sent without complaint, so a missing tag is
                // turned into an exception here.
                case "hit": Ball().SendMessage("OnCollisionEnter", new Collision { gameObject = GameObject.FindGameObjectWithTag(arg) ?? throw new InvalidOperationException() }); break;
                // Matches the exact name among shown objects, then ends its animator's state so
                // its behaviours run OnStateExit.
                case "end": Engine.objects.First(o => o.activeSelf && o.name == arg).GetComponent<Animator>().EndState(); break;
                // Rounds to whole frames, so wait 0.3 runs 15 and wait 0.01 or less runs none; the
                // return skips the frame at the end, which would add 20 ms to every wait.
                case "wait": for (int i = (int)Math.Round(Number(arg) / FrameLength); i > 0; i--) Engine.Frame(FrameLength); return;
                case "quit": Engine.quit = true; return;
                default: throw new FormatException();
            }
        }
        catch (FormatException) { Console.WriteLine(Commands); return; }
        catch (Exception) { Console.WriteLine("nothing here answers " + line); return; }
        // A failed command has returned above and runs no frame.
        Engine.Frame(FrameLength);
    }

    /// <summary>
    /// The invariant culture keeps the dot as the decimal separator whatever the machine's locale.
    /// </summary>
    static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);

    static GameObject Ball() => BallController.instance.gameObject;

    /// <summary>A button or an animation event calls the public method on the scene's scripts.</summary>
    static void Click(string method)
    {
        // Collects every script on a shown object whose class has a public method of that name, so
        // one click may reach several scripts.
        var answers = Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.GetComponents<MonoBehaviour>())
            .Where(b => b.GetType().GetMethod(method) != null).ToList();
        if (answers.Count == 0) throw new InvalidOperationException();
        foreach (var b in answers)
            if (b != null) Engine.Call(b, method);
    }

    /// <summary>Presses at one screen point for a frame and releases at the other.</summary>
    static void Swipe(float[] p)
    {
        if (p.Length != 4) throw new FormatException();
        // The press shows in the frame run here; Engine.Frame clears it at its end, so the release
        // shows alone in the frame Command runs afterward.
        Input.Mouse(new Vector3(p[0], p[1], 0), true);
        Engine.Frame(FrameLength);
        Input.Mouse(new Vector3(p[2], p[3], 0), false);
    }

    static void Build(string scene)
    {
        // An unknown name leaves no objects at all, since the load removed the old scene's objects
        // first.
        if (scene == "Intro") Animated("Intro", new LoadNextScene());
        else if (scene == "Main Menu") BuildMenu();
        else if (KickScenes.Contains(scene)) BuildKick(scene == "Penalty Kick");
        else Console.WriteLine("no scene " + scene);
    }

    /// <summary>
    /// Panels start hidden unless the scene shows them at once; labels and other objects start
    /// shown.
    /// </summary>
    static GameObject Panel(string name, bool shown = false) => new GameObject(name, shown);
    static Text Label(string name) => new GameObject(name).AddComponent<Text>();
    /// <summary>
    /// Named so that each sound a script plays prints with its clip's name.
    /// </summary>
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// The behaviours get OnStateExit when an end command names this object.
    /// </summary>
    static GameObject Animated(string name, params StateMachineBehaviour[] behaviours)
    {
        var o = new GameObject(name);
        o.AddComponent<Animator>().behaviours.AddRange(behaviours);
        return o;
    }

    static void BuildMenu()
    {
        var menu = new GameObject("MenuManager").AddComponent<MenuManager>();
        menu.player_name = new GameObject("player_name").AddComponent<InputField>();
        menu.update_result_info = Label("update_result_info");
        menu.Level_panel = Panel("Level_panel");
        menu.UpdatePanel = Panel("UpdatePanel");
        menu.ProMessageOnly = Animated("PremiumMessage", new inactivepanel());
        menu.ProMessageOnly.tag = "PremiumMessage";
    }

    static void BuildKick(bool penalty)
    {
        // The tag is what Camera.main looks for.
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 1, -10);
        new GameObject("GameManager").AddComponent<GameManager>();

        var ball = new GameObject("Ball");
        ball.AddComponent<BallController>();
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        var game = new GameObject("GameController").AddComponent<GameController>();
        game.Penalty = penalty;
        // In a penalty kick the ball is only a template: taken out of Engine.objects, it is never
        // woken or updated and serves as Ball_Prefab; in a free kick it stays in the scene as
        // Ball_obj.
        if (penalty) Engine.objects.Remove(game.Ball_Prefab = ball);
        else game.Ball_obj = ball;
        game.audioData = game.gameObject.AddComponent<AudioSource>();
        game.Coitrongtai = Clip("Coitrongtai");
        game.KickSound = Clip("KickSound");
        game.GoalSound = Clip("GoalSound");
        game.MissChanceSound = Clip("MissChanceSound");
        game.SoccerPlayer = Animated("SoccerPlayer");
        // The tests expect each kick's speed within this range.
        game.minKickForce = 10;
        game.maxKickForce = 20;

        var ui = new GameObject("UIManager").AddComponent<UIManager>();
        ui.ScorePanel = Panel("ScorePanel");
        ui.FailPanel = Panel("FailPanel");
        ui.TimePanel = Panel("TimePanel");
        ui.retry_button = Panel("retry_button");
        ui.retry_button2 = Panel("retry_button2");
        ui.bottom_menu = Panel("bottom_menu");
        // The intro panel and the hand guide are the only panels shown at the start.
        ui.IntroPanel = Panel("IntroPanel", true);
        ui.handpointguide = Panel("handpointguide", true);
        ui.playername = Label("playername");
        ui.goal_value = Label("goal_value");
        ui.total_goals_value = Label("total_goals_value");
        ui.total_fail_value = Label("total_fail_value");
        ui.scenename1 = Label("scenename1");
        ui.scenename2 = Label("scenename2");
        ui.scenename3 = Label("scenename3");
        ui.ClockText = Label("ClockText");
        ui.FailReason = Label("FailReason");
        ui.MaxAllowTime = 10;
        new GameObject("ScoreManager").AddComponent<ScoreManager>();
        new GameObject("UnityAd").AddComponent<UnityAd>().ad_time = 3;

        var keeper = new GameObject("GoalKeeper");
        keeper.transform.position = new Vector3(0, 0, 11);
        // With a mass of 100, an impulse on the keeper changes its velocity by a hundredth of the
        // force.
        keeper.AddComponent<Rigidbody>().mass = 100;
        var anim = Animated("GoalKeeperAnim", new Noitiepanimation());
        // As a child, the animation's object has a local position relative to the keeper, which
        // the tests check after a dive ends.
        anim.transform.parent = keeper.transform;
        keeper.AddComponent<GoalKeeperColision>().GoalKeeperAnim = anim;
        // One collider object per tag, named after it, for the enter and hit commands to find.
        foreach (var tag in "GoalKeeperCollision KhungThanh Goal Miss LongRight LongLeft ShortRight ShortLeft Top Low".Split())
            new GameObject(tag) { tag = tag }.AddComponent<Collider>();

        // Only free kicks get the wall: four players whose random field runs from 1 to 4.
        for (int i = 1; !penalty && i <= 4; i++)
        {
            var player = Animated("WallPlayer" + i);
            var wall = player.AddComponent<player_controler>();
            wall.default_anim = "Idle";
            wall.random = i;
        }
    }
}
