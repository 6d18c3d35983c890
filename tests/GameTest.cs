using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a reset engine with the example's scenes, signed out of Play Games,
/// and reads what the game logs.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter log = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly CultureInfo culture = CultureInfo.CurrentUICulture;

    protected GameTest()
    {
        Engine.Reset();
        Engine.SceneBuilder = Program.Build;
        Environment.SetEnvironmentVariable("PLAY_GAMES_PLAYER", null);
        Console.SetOut(log);
    }

    public void Dispose()
    {
        Console.SetOut(console);
        CultureInfo.CurrentUICulture = culture;
    }

    /// <summary>What was logged since the last call.</summary>
    protected string TakeLog()
    {
        string text = log.ToString();
        log.GetStringBuilder().Clear();
        return text;
    }

    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Frame(Program.FRAME);
    }

    /// <summary>A command of the example program, then a frame.</summary>
    protected static void Do(string command)
    {
        Program.Run(command);
        Engine.Frame(Program.FRAME);
    }

    protected static void Wait(float seconds) => Program.Run("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    /// <summary>From the logo to the main menu, as the game starts.</summary>
    protected static void Boot()
    {
        Load("LOGO");
        Do("Logo.LoadMainScene");
    }

    protected static T Find<T>() where T : Object => Object.FindObjectsOfType<T>().First();

    protected static string Text(string name) => Object.FindObjectsOfType<Text>().First(t => t.name == name).text;

    protected static string Scene => SceneManager.GetActiveScene().name;
}
