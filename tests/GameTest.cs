using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

// The engine stand-in is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from empty prefs in a fresh hangar scene, built by the host's scene builders.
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
        EngineLoop.Boot(0);
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static string Text(GameObject obj)
    {
        return obj.GetComponent<UnityEngine.UI.Text>().text;
    }
}
