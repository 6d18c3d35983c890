// The host's part of the game: builds each scene's objects with the game's own classes, as the
// scene files would, loads LOGO, then reads commands from standard input and runs a frame after each.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public static class Program
{
    /// <summary>
    /// Game seconds per frame: Main runs one frame after each command, and wait SECONDS runs
    /// SECONDS / FRAME frames, so wait 1 runs 50.
    /// </summary>
    public const float FRAME = 0.02f;

    public static void Main()
    {
        // Set before the first load, because Engine.Load builds a scene's objects only through
        // SceneBuilder.
        Engine.SceneBuilder = Build;
        SceneManager.LoadScene("LOGO");
        // One frame before reading input lets the LOGO objects run Start before the first command.
        Engine.Frame(FRAME);
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            // A failing command, such as an unknown key name or a missing argument, prints its
            // message and input goes on.
            try { Run(line); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            // Every command, even a failed one, is followed by a frame unless the game has quit.
            if (!Engine.quit) Engine.Frame(FRAME);
        }
    }

    /// <summary>One command: Type.Member [value], key KEY, tap, wait SECONDS or look.</summary>
    public static void Run(string command)
    {
        // Empty entries are dropped, so extra spaces do no harm and a blank line does nothing.
        string[] words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        switch (words[0])
        {
            // Enum.Parse is case-sensitive and throws on an unknown name; the key counts during
            // the frame that Main runs next.
            case "key": Engine.Press(Enum.Parse<KeyCode>(words[1])); break;
            case "tap": Tap(); break;
            case "wait":
                // Convert.ToInt32 rounds to the nearest whole frame, ties to even: wait 1 gives 50
                // frames, wait 0.01 gives 0.5 and so none; a negative time runs none, and the loop
                // stops early on quit.
                for (int i = Convert.ToInt32(float.Parse(words[1]) / FRAME); i > 0 && !Engine.quit; i--) Engine.Frame(FRAME);
                break;
            case "look": Look(); break;
            default: Use(words); break;
        }
    }

    // What a UI button or toggle does: calls the method, or sets the property, of the first
    // active component of that type.
    static void Use(string[] words)
    {
        string[] parts = words[0].Split('.');
        // Looks by simple name in the assembly that holds MainMenu, among Component types only;
        // the first match is used.
        Type type = typeof(MainMenu).Assembly.GetTypes().FirstOrDefault(t => t.Name == parts[0] && typeof(Component).IsAssignableFrom(t));
        Object target = type == null ? null : Object.FindObjectsOfType(type).FirstOrDefault();
        // A method is looked up for any two-part name, even when values follow, and must be public
        // and take no parameters.
        MethodInfo method = parts.Length == 2 ? type?.GetMethod(parts[1], Type.EmptyTypes) : null;
        // A property is looked up only when exactly one value follows; the value goes through
        // Convert.ChangeType, so true or false suits a bool property.
        PropertyInfo property = parts.Length == 2 && words.Length == 2 ? type?.GetProperty(parts[1]) : null;
        // && binds tighter than ||, so this reports when there is no target or no member; a found
        // method wins over a property, and DoNotWrapExceptions lets the game's own exception reach
        // Main's catch.
        if (target == null || method == null && property == null)
            Console.WriteLine("unknown command, or no active component for it: " + words[0]);
        else if (method != null)
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        else
            property.SetValue(target, Convert.ChangeType(words[1], property.PropertyType));
    }

    // Touches the active ball nearest the local goal.
    static void Tap()
    {
        // Only while a GameManager exists; balls are ranked by z distance to their own local goal,
        // so with the goal at z -20 a ball at z -15 (5 away) beats one at z 5 (25 away).
        Ball ball = GameManager.instance == null ? null : Object.FindObjectsOfType<Ball>()
            .OrderBy(b => Math.Abs(b.transform.position.z - b.LocalGoal.transform.position.z)).FirstOrDefault();
        if (ball == null) Console.WriteLine("no ball to tap");
        else ball.Touch();
    }

    static void Look()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        // One line per Transform, with the text, colour and sprite, toggle state, mute state or
        // ball position of any such component it carries.
        foreach (Transform t in Object.FindObjectsOfType<Transform>())
        {
            string line = "  " + t.name;
            if (t.GetComponent<Text>() != null) line += " \"" + t.GetComponent<Text>().text + "\"";
            if (t.GetComponent<Image>() != null) line += " " + t.GetComponent<Image>().color + " " + t.GetComponent<Image>().sprite;
            if (t.GetComponent<Toggle>() != null) line += t.GetComponent<Toggle>().isOn ? " [on]" : " [off]";
            if (t.GetComponent<AudioSource>() != null) line += t.GetComponent<AudioSource>().mute ? " muted" : " sound";
            if (t.GetComponent<Ball>() != null) line += " at " + t.position;
            Console.WriteLine(line);
        }
    }

    /// <summary>
    /// Called by the engine with each loaded scene's name; it only adds objects, as Engine.Load has
    /// already destroyed those not kept.
    /// </summary>
    public static void Build(string scene)
    {
        // A scene name not listed here builds nothing.
        switch (scene)
        {
            case "LOGO":
                Make("Logo").AddComponent<Logo>().clip = new AudioClip { name = "espadas" };
                Make("AudioManager").AddComponent<AudioManager>();
                Make("GPGManager").AddComponent<GPGManager>();
                break;
            case "MAIN_MENU":
            {
                Make("Translator").AddComponent<Translator>();
                GameObject canvas = Make("Canvas");
                MainMenu menu = Make("MainMenu", canvas).AddComponent<MainMenu>();
                Labels(canvas, "Play", "Options", "Credits", "Exit");
                GameObject ranking = Make("RankingButton", canvas);
                menu.RankingButton = ranking.AddComponent<Image>();
                Labels(ranking, "Ranking");
                menu.PanelOpciones = OptionsPanel(canvas);
                menu.PanelCreditos = Panel("PanelCreditos", canvas, "Credits");
                menu.PanelSalir = Panel("PanelSalir", canvas, "ExitQuestion", "Yes", "No");
                Make("Title", canvas).AddComponent<LocalizedText>().localizedKey = "MainMenu";
                // The menu's generator runs in demo mode with no field or goals, so its ball
                // prefabs hold null for them.
                Generator(true, null, null, null);
                break;
            }
            case "GAME":
            {
                Make("Translator").AddComponent<Translator>();
                GameObject field = Make("Field"), localGoal = Make("LocalGoal"), visitorGoal = Make("VisitorGoal");
                // The goals stand 40 apart on z, the local one at -20; Tap measures against this
                // z.
                localGoal.transform.position = new Vector3(0, 1, -20);
                visitorGoal.transform.position = new Vector3(0, 1, 20);
                GameManager manager = Make("GameManager").AddComponent<GameManager>();
                manager.kick = new AudioClip { name = "kick" };
                manager.whistle = new AudioClip { name = "whistle" };
                manager.ballsGenerator = Generator(false, field, localGoal, visitorGoal);
                GameObject canvas = Make("Canvas");
                GameMenu gameMenu = Make("GameMenu", canvas).AddComponent<GameMenu>();
                Labels(canvas, "Pause");
                gameMenu.PanelPausa = Panel("PanelPausa", canvas, "Resume", "Restart", "MainMenu", "Options");
                gameMenu.PanelOpciones = OptionsPanel(canvas);
                GameObject banner = Make("GoalBanner", canvas);
                banner.AddComponent<AnimatorController>().PARAMETER = ConstantsManager.ANIMATION_PARAMETERS.SHOW;
                GameObject crowd = Make("Crowd");
                crowd.AddComponent<Animator>();
                crowd.AddComponent<AnimationRandomStart>().state = "Cheer";
                break;
            }
        }
    }

    static GameObject Make(string name, GameObject parent = null)
    {
        GameObject o = new GameObject(name);
        // A null parent leaves the object at the root.
        o.transform.parent = parent?.transform;
        return o;
    }

    // Texts named after their language keys, filled by Translator.
    static void Labels(GameObject parent, params string[] keys)
    {
        foreach (string key in keys) Make(key, parent).AddComponent<Text>();
    }

    static GameObject Panel(string name, GameObject canvas, params string[] keys)
    {
        GameObject panel = Make(name, canvas);
        Labels(panel, keys);
        return panel;
    }

    static GameObject OptionsPanel(GameObject canvas)
    {
        GameObject panel = Panel("PanelOpciones", canvas, "Options", "Language");
        OptionsMenu options = panel.AddComponent<OptionsMenu>();
        options.ToggleMusic = OptionToggle(panel, "Music");
        options.ToggleSound = OptionToggle(panel, "Sound");
        options.ToggleVibration = OptionToggle(panel, "Vibration");
        options.flags = new[] { new Sprite { name = "flags_en" }, new Sprite { name = "flags_es" } };
        options.currentFlag = Make("Flag", panel).AddComponent<Image>();
        return panel;
    }

    static Toggle OptionToggle(GameObject panel, string key)
    {
        // For Music this makes ToggleMusic, holding a Text named Music.
        GameObject toggle = Make("Toggle" + key, panel);
        Labels(toggle, key);
        return toggle.AddComponent<Toggle>();
    }

    static BallsGenerator Generator(bool demo, GameObject field, GameObject localGoal, GameObject visitorGoal)
    {
        GameObject o = Make("BallsGenerator");
        // At (0, 1, 0), midway on z between the game scene's goals.
        o.transform.position = new Vector3(0, 1, 0);
        BallsGenerator generator = o.AddComponent<BallsGenerator>();
        generator.DemoMode = demo;
        generator.ShadowPrefab = Engine.Prefab("Shadow");
        generator.BallsPrefabs = new List<Ball>();
        for (int touches = 1; touches <= 5; touches++)
        {
            GameObject prefab = Engine.Prefab("Ball" + touches);
            prefab.AddComponent<SphereCollider>();
            Ball ball = prefab.AddComponent<Ball>();
            // Drag lets a ball settle on its target instead of swinging around it.
            prefab.GetComponent<Rigidbody>().drag = 3;
            // touchToDestroy is private, so reflection sets it; the counter is cast straight to
            // the enum, so touches 3 gives (BALL_TYPES_TOUCH)3.
            typeof(Ball).GetField("touchToDestroy", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(ball, (Ball.BALL_TYPES_TOUCH)touches);
            // BonusTime rises with touches too, from 1 to 5.
            ball.BonusTime = touches;
            ball.field = field;
            ball.LocalGoal = localGoal;
            ball.VisitorGoal = visitorGoal;
            generator.BallsPrefabs.Add(ball);
        }
        return generator;
    }
}
