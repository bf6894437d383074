/*
 * Drives the whole game through Game.Start and Game.Pause and checks the scene reached, saved
 * state, achievements, reminders and remote config. Restarting with the same data path makes the
 * second start read what the first one saved, which is how a resumed campaign and a gained
 * achievement are checked. The remote config tests point the configurator at a local HTTP server
 * or at a closed port through the APPCONF_URL setting, then run real-time frames until the
 * download's outcome shows.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Alpha;
using UnityEngine;
using UnityEngine.SceneManagement;
using uxLib;
using uxLib.Ads;
using uxLib.GameCenter;
using Xunit;

[Collection("Game")]
public class LifecycleTests {
    [Fact]
    public void PaidStartReachesMainMenuWithAchievementsAndNoAds() {
        Game.Start(false);
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.Equal(42, uxGameCenter.Instance.Achievements.Count);
        Assert.All(uxGameCenter.Instance.Achievements, achievement => Assert.StartsWith("ACHIEVEMENT_ID_", achievement.Id));
        Assert.Equal("LEADERBOARD_ID_TURNS", uxGameCenter.Instance.Leaderboards[0].Id);
        // A paid start counts no-ads as bought and unlocks card 25, the same card AdTests expects
        // after the free version's ads are turned off.
        Assert.True(Player.RealPlayer.IsNoAdsPurchased);
        Assert.Contains(25, Player.RealPlayer.UnlockedCards);
    }

    [Fact]
    public void FreeStartLeavesAdsOn() {
        Game.Start(true);
        Assert.Equal("Free", tk2dSystem.CurrentPlatform);
        Assert.False(Player.RealPlayer.IsNoAdsPurchased);
        // The stub reports the banner as loaded only once StartSdk has read the build's settings
        // with the banner enabled.
        Assert.True(uxAppodeal.Instance.IsLoaded(AppodealAdType.Banner));
    }

    [Fact]
    public void SavedCampaignResumesAtStartWithItsMoneyAndMapPosition() {
        Game.Start(true);
        Player.RealPlayer.CurrentState = Player.SessionState.Campaign;
        Player.RealPlayer.IsNoAdsPurchased = true;
        GameSession.Load(GameSession.Type.Campaign);
        GameSession.Current.Money = 1234;
        Gameplay.Instance.RootControl.Position = new Vector3(5f, 7f, 0f);
        Game.Pause(true);

        // Pausing saved the campaign into this data path, so the new start loads its money and map
        // position from it.
        Game.Start(true, Application.persistentDataPath);
        Assert.Equal(1234, GameSession.Current.Money);
        Assert.Equal(7f, ((WorldMap)Gameplay.Instance.RootControl).Position.y);
        // The no-ads flag set before the pause is expected to survive the restart and keep the
        // banner from counting as loaded.
        Assert.False(uxAppodeal.Instance.IsLoaded(AppodealAdType.Banner));
    }

    [Fact]
    public void CompletedAchievementShowsItsDialogForThreeSecondsButNotWhenSynchronized() {
        Game.Start(true);
        var mediator = (Achievement)uxGameCenter.Instance.Achievements[1];
        // Partial progress is expected to set Value but open no dialog.
        uxGameCenter.Instance.ReportProgress(mediator, 0.4);
        Assert.Equal(200, mediator.Value);
        Assert.True(UnityEngine.Object.FindObjectOfType<AchievementView>() == null);

        // Progress 1.0 makes the achievement Completed, and its dialog is expected at the screen's
        // center: the stub screen is 1080 by 1920, which gives 540 and 960.
        uxGameCenter.Instance.ReportProgress(mediator, 1.0);
        var view = UnityEngine.Object.FindObjectOfType<AchievementView>();
        Assert.Equal(new Vector3(540f, 960f, 0f), view.Position);
        // The dialog lives 3 seconds: 2.9 seconds leave it, and 0.2 more make 3.1. The checks use
        // ==, which counts a destroyed object as null, rather than Assert.Null.
        Engine.Frame(2.9f);
        Assert.True(view != null);
        Engine.Frame(0.2f);
        Assert.True(view == null);

        // ReportProgress wrote gamecenter.json into this data path, and on the new start
        // Synchronize raises AchievementChanged with SynchronizationInProgress set; that change is
        // expected to mark the achievement gained without a dialog.
        Game.Start(true, Application.persistentDataPath);
        Assert.True(((Achievement)uxGameCenter.Instance.Achievements[1]).IsGained);
        Assert.True(UnityEngine.Object.FindObjectOfType<AchievementView>() == null);
    }

    [Fact]
    public void PauseSavesThePlayerAndSchedulesTheReminders() {
        Game.Start(true);
        // Moving the session start back one hour makes the saved in-game time at least an hour.
        AppDelegate.SessionTicks -= TimeSpan.TicksPerHour;
        var player = Player.RealPlayer;
        player.BrokerLevel = 1;
        player.BrokerIncome = 400f;
        Game.Pause(true);

        var saved = new Player();
        Storage.Load(saved, "player", null, null);
        Assert.True(saved.InGameTicks >= TimeSpan.TicksPerHour);
        var quest = LocalNotifications.Instance.Pending["quest"];
        // The quest reminder is for noon: a pause at 3:00 gives noon today, and one at 10:00 gives
        // noon tomorrow.
        Assert.Equal(DateTime.Now.Hour < 4 ? DateTime.Today.AddHours(12) : DateTime.Today.AddDays(1).AddHours(12), quest);
        // Capacity 1000 at 0.5 a second: the 600 left take 1200 seconds.
        Assert.Equal(player.BrokerLastUse.AddSeconds(1200), LocalNotifications.Instance.Pending["brokersboard"]);
    }

    /// <summary>
    /// Cases: level 0 has no board; income 1000 is already full; at 400 the 600 left take 1200
    /// seconds, so a last use 2000 seconds ago put the full time 800 seconds in the past.
    /// </summary>
    [Theory]
    [InlineData(0, 0f, 0)]
    [InlineData(1, 1000f, 0)]
    [InlineData(1, 400f, -2000)]
    public void NoBrokersReminderWithoutBoardWhenFullOrAlreadyPast(int level, float income, int secondsSinceUse) {
        Game.Start(true);
        Player.RealPlayer.BrokerLevel = level;
        Player.RealPlayer.BrokerIncome = income;
        Player.RealPlayer.BrokerLastUse = DateTime.UtcNow.AddSeconds(secondsSinceUse);
        // LocalNotifications is one instance for all tests, so it is cleared to see only what this
        // pause schedules.
        LocalNotifications.Instance.Clear();
        Game.Pause(true);
        Assert.False(LocalNotifications.Instance.Pending.ContainsKey("brokersboard"));
    }

    [Fact]
    public void ResumeClearsNotificationsAndStoresTheRemoteConfig() {
        Game.Start(true);
        Game.Pause(true);
        // Binding to port 0 lets the system pick a free port, which is released and then taken by
        // the HTTP listener.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        var server = new HttpListener();
        server.Prefixes.Add(url);
        server.Start();
        // The server answers only the first request, with a config that sets the staged
        // interstitial range to 7 to 9.
        server.GetContextAsync().ContinueWith(request => {
            var body = Encoding.UTF8.GetBytes("{\"StagedInterstitialMin\": 7, \"StagedInterstitialMax\": 9}");
            request.Result.Response.OutputStream.Write(body, 0, body.Length);
            request.Result.Response.Close();
        });
        // The configurator stub downloads from this setting instead of its Url when it is set.
        Environment.SetEnvironmentVariable("APPCONF_URL", url + "appconf.json");

        Game.Pause(false);
        Assert.Empty(LocalNotifications.Instance.Pending);
        // The stub saves the config only after applying it, so the file existing means the new
        // values are in place; frames run so the download coroutine is polled.
        Game.RunUntil(() => File.Exists(Path.Combine(Application.persistentDataPath, "appconfig")), 10f);
        server.Stop();
        Assert.Equal(9, GameConfig.StagedInterstitialMax);
        GameConfig.StagedInterstitialMax = 0;
        // Load prefers the saved config over the default one, so the 9 comes back from the file
        // written above.
        AppConfigurator.Instance.Load();
        Assert.Equal(9, GameConfig.StagedInterstitialMax);
    }

    [Fact]
    public void FailedConfigRequestChangesNothing() {
        Game.Start(true);
        // Nothing is expected to listen on port 1, so the request fails, and the stub only logs a
        // warning and neither applies nor saves anything.
        Environment.SetEnvironmentVariable("APPCONF_URL", "http://127.0.0.1:1/appconf.json");
        Game.Pause(false);
        // The condition never holds, so this runs a full second of frames to give the request time
        // to fail.
        Game.RunUntil(() => false, 1f);
        Assert.Equal(6, GameConfig.StagedInterstitialMax);
        Assert.False(File.Exists(Path.Combine(Application.persistentDataPath, "appconfig")));
    }
}
