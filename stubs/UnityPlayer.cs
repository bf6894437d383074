// Stand-in for the Unity player that hosts the game: it makes the build's settings, loads the start
// scene's one object, runs frames in real time and turns typed lines into what a phone does.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

public static class UnityPlayer {
    public static int Main(string[] args) {
        new uxAssembly { IsFree = Array.IndexOf(args, "--free") >= 0 };
        new GameObject("AppDelegate").AddComponent<AppDelegate>();

        var lines = new BlockingCollection<string>();
        new Thread(() => {
            string line;
            while ((line = Console.ReadLine()) != null) {
                lines.Add(line.Trim());
            }
            lines.Add("quit");
        }) { IsBackground = true }.Start();

        var clock = Stopwatch.StartNew();
        while (true) {
            string line;
            if (lines.TryTake(out line, 1000 / Math.Max(Application.targetFrameRate, 1))) {
                if (line == "pause") {
                    Engine.Broadcast("OnApplicationPause", true);
                }
                else if (line == "resume") {
                    Engine.Broadcast("OnApplicationPause", false);
                }
                else if (line == "quit") {
                    Engine.Quit();
                    return 0;
                }
                else {
                    Console.WriteLine("Type pause, resume or quit.");
                }
            }
            Engine.Frame((float)clock.Elapsed.TotalSeconds - Time.time);
        }
    }
}
