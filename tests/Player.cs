/*
 * Gives every test a fresh run of the example inside the same process. Start destroys the scene
 * objects and clears saved prefs, coins, recorded native calls and the statics that outlive a run.
 * It then starts Program for a channel and feeds it commands. Run captures what the program writes
 * to the console, and Find, Text, Shown and SavedCoins read the current scene and prefs. Because
 * all this state is process-wide, the assembly attribute turns off parallel test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example anew in this process and feeds it commands, as typed on its input.</summary>
static class Player
{
    /// <summary>Sets back what Unity keeps for the whole process, then starts the example.</summary>
    public static string Start(string channel, params string[] commands)
    {
        // Only root objects are destroyed, which takes their children with them. The ToList
        // snapshot is taken before the first object goes.
        foreach (GameObject g in Host.Objects().Where(g => g.transform.parent == null).ToList())
            UnityEngine.Object.DestroyImmediate(g);
        PlayerPrefs.DeleteAll();
        CoinManager.coin = 0;
        AndroidJavaObject.Calls.Clear();
        Application.quitRequested = false;
        // These private statics are reset by reflection, so no hidden flag or SDKManager from the
        // previous run is left in them.
        SetStatic(typeof(SDKManager), "Hide", false);
        SetStatic(typeof(SDKManager), "instance", null);
        SetStatic(typeof(ButtonAD), "curAction", null);
        SDKManager.type = null;
        SDKManager.cps = false;
        // The returned text is the startup output followed by the output of each command in order.
        return Run(() => Program.Start(channel)) + Run(commands);
    }

    public static string Run(params string[] commands) => Run(() => Array.ForEach(commands, Program.Command));

    public static string Run(Action action)
    {
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { action(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    /// <summary>
    /// GetField returns null for a wrong name, so a misspelled field throws NullReferenceException
    /// here.
    /// </summary>
    static void SetStatic(Type type, string field, object value) =>
        type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);

    /// <summary>
    /// GameObject.Find sees only active objects and returns null otherwise, so Find and Text throw
    /// for a hidden object. Shown is the check to use where absence is expected.
    /// </summary>
    public static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
    public static string Text(string name) => Find<Text>(name).text;
    public static bool Shown(string name) => GameObject.Find(name) != null;
    public static int SavedCoins => PlayerPrefs.GetInt(CoinManager.coinKey);
}
