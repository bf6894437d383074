using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Alpha;
using UnityEngine;
using uxLib.GameCenter;
using Xunit;

/// <summary>
/// The game's singletons are static, so every test runs in this one collection.
/// </summary>
[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection {
}

public static class Game {
    /// <summary>
    /// Starts the game as the player does, after ending the last start as a quit would.
    /// </summary>
    public static void Start(bool free, string dataPath = null) {
        Engine.Quit();
        SceneController.IsShuttingDown = false;
        Application.persistentDataPath = dataPath ?? Directory.CreateTempSubdirectory().FullName;
        Player.RealPlayer = new Player();
        GameSession.Current = null;
        uxGameCenter.Instance.Achievements.Clear();
        uxGameCenter.Instance.Leaderboards.Clear();
        new uxAssembly { IsFree = free };
        new GameObject("AppDelegate").AddComponent<AppDelegate>();
        Engine.Frame(0.1f);
    }

    public static void Pause(bool paused) {
        Engine.Broadcast("OnApplicationPause", paused);
    }

    /// <summary>
    /// Runs frames in real time until the condition holds or the seconds are over.
    /// </summary>
    public static void RunUntil(Func<bool> condition, float seconds) {
        var clock = Stopwatch.StartNew();
        while (!condition() && clock.Elapsed.TotalSeconds < seconds) {
            Thread.Sleep(10);
            Engine.Frame(0.01f);
        }
    }

    /// <summary>
    /// What the game logs while the action runs.
    /// </summary>
    public static string Log(System.Action action) {
        var log = new StringWriter();
        var console = Console.Out;
        Console.SetOut(log);
        try {
            action();
        }
        finally {
            Console.SetOut(console);
        }
        return log.ToString();
    }
}
