using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty prefs in a fresh hangar scene, built by the host's scene builders,
/// and presses buttons with the host's commands.
/// </summary>
public abstract class GameTest
{
    static GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "submarine-tests-prefs.txt"));
        Scenes.Register();
    }

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        UnityPurchasing.Paid = false;
        UnityEngine.Random.InitState(1);
        // As at a new launch of the app, the store starts again with a new Shop.
        foreach (var field in typeof(Shop).GetFields(BindingFlags.NonPublic | BindingFlags.Static))
        {
            field.SetValue(null, null);
        }
        EngineLoop.Boot(0);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static GameObject Field(object script, string name)
    {
        return (GameObject)script.GetType().GetField(name).GetValue(script);
    }

    protected static string Text(GameObject obj)
    {
        return obj.GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// Runs a command and returns what it printed.
    /// </summary>
    protected static string Log(string command)
    {
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        try
        {
            Program.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return log.ToString();
    }

    /// <summary>
    /// Starts a dive from the hangar, as its start button does.
    /// </summary>
    protected static SubmarineControl Dive(int mode)
    {
        Program.Command("MenuStartScript.LoadLevel " + mode);
        Program.Command("wait 0.3");
        return Find<SubmarineControl>();
    }

    /// <summary>
    /// Lets game time pass until the condition holds, for at most the given seconds.
    /// </summary>
    protected static void WaitUntil(Func<bool> condition, float seconds)
    {
        for (float waited = 0; waited < seconds && !condition(); waited += 0.1f)
        {
            EngineLoop.Wait(0.1f);
        }
        Assert.True(condition());
    }
}
