// Stand-in for the maker's library uxLib: the sign-in and achievement service. Its server is the
// JSON file gamecenter.json (achievement id to progress) in the data folder.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace uxLib.GameCenter {
    public class uxGameCenterSettings {
    }

    public class uxAchievement {
        public readonly string Id;
        public double Progress;

        public uxAchievement(string id) {
            Id = id;
        }

        public bool Completed {
            get { return Progress >= 1.0; }
        }
    }

    public class uxLeaderboard {
        public readonly string Id;

        public uxLeaderboard(string id) {
            Id = id;
        }
    }

    public class uxGameCenter {
        public static readonly uxGameCenter Instance = new uxGameCenter();
        public readonly List<uxAchievement> Achievements = new List<uxAchievement>();
        public readonly List<uxLeaderboard> Leaderboards = new List<uxLeaderboard>();
        public event Action<uxAchievement> AchievementChanged;
        public bool SynchronizationInProgress;

        private static string ServerFile {
            get { return Path.Combine(Application.persistentDataPath, "gamecenter.json"); }
        }

        private static Dictionary<string, double> ReadServer() {
            return File.Exists(ServerFile) ? JsonSerializer.Deserialize<Dictionary<string, double>>(File.ReadAllText(ServerFile)) : new Dictionary<string, double>();
        }

        public void StartSdk() {
            Debug.Log("GameCenter: signed in");
        }

        /// <summary>
        /// Sets each registered achievement's stored progress and raises AchievementChanged for it.
        /// </summary>
        public void Synchronize() {
            var stored = ReadServer();
            SynchronizationInProgress = true;
            foreach (var achievement in Achievements) {
                double progress;
                if (stored.TryGetValue(achievement.Id, out progress)) {
                    achievement.Progress = progress;
                    if (AchievementChanged != null) {
                        AchievementChanged(achievement);
                    }
                }
            }
            SynchronizationInProgress = false;
        }

        public void ReportProgress(uxAchievement achievement, double progress) {
            var stored = ReadServer();
            stored[achievement.Id] = progress;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(ServerFile, JsonSerializer.Serialize(stored));
            achievement.Progress = progress;
            if (AchievementChanged != null) {
                AchievementChanged(achievement);
            }
        }
    }
}
