// Each test starts the game as the example does, in a fresh data folder and with the game's static
// state back at its initial values, as in a new run of the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest
{
    protected readonly string dataDir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
    protected readonly StringWriter output = new StringWriter();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", dataDir);
        NewRun();
    }

    static readonly List<(FieldInfo, object)> initial = new List<(FieldInfo, object)>();

    static GameTest()
    {
        foreach (Type t in typeof(DinoHome_GameController).Assembly.GetTypes())
            foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
                if (!f.IsLiteral && !f.IsInitOnly) initial.Add((f, f.GetValue(null)));
    }

    /// <summary>Static state as a new process has it: every static field of the game at its initial value.</summary>
    protected static void NewRun()
    {
        foreach ((FieldInfo f, object value) in initial) f.SetValue(null, value is Array a ? a.Clone() : value);
        Time.timeScale = 1;
    }

    /// <summary>A save as an earlier run left it: first-play progress with the given change.</summary>
    protected static void Saved(Action change)
    {
        Utility_SaveLoadGame.LoadData();
        change();
        Utility_SaveLoadGame.SaveData();
        NewRun();
    }

    protected void Start(string scene = "DinoSimulator_Home") { Example.Start(scene); }

    /// <summary>Runs example commands; returns what they and the game printed.</summary>
    protected string Do(params string[] commands)
    {
        var w = new StringWriter();
        TextWriter console = Console.Out;
        Console.SetOut(w);
        try { foreach (string c in commands) Example.Run(c, w); }
        finally { Console.SetOut(console); }
        output.Write(w);
        return w.ToString();
    }

    /// <summary>A private field of the game's, read as the inspector's debug view would show it.</summary>
    protected static object Private(object o, string field)
    {
        return o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(o);
    }

    /// <summary>The play scene alone, with its boss panel closed and the first enemies spawned.</summary>
    protected void StartPlay()
    {
        Start("DinoSimulator_Play_1");
        Do("wait 1", "tap MissionDetailClose_button", "wait 1");
    }

    protected static GameObject Find(string name) { return Host.Find(name); }
    protected static string TextOf(string name) { return Find(name).GetComponent<Text>().text; }
    protected static float Fill(string name) { return Find(name).transform.localScale.x; }
}
