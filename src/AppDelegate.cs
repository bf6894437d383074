/*
 * Drives the application lifecycle: start-up, returning to the foreground and going to the
 * background. Start-up loads the player and registers achievements and the turns leaderboard. It
 * then starts the ad, purchase, analytics and Facebook SDKs, applies the player's language and
 * sound settings, and either resumes a saved campaign or scenario or opens the main menu.
 * SessionTicks marks the start of the current active period, and SaveStates adds the time since
 * then to the player's in-game time before saving player and session. Going to the background also
 * schedules the quest and brokers board notifications.
 */
using Alpha;
using GameAnalyticsSDK;
using System;
using System.Linq;
using uxLib.Ads;
using uxLib.AppConfigurator;
using uxLib.GameCenter;
using uxLib.InAppPurchases;
using uxLib.Tapdaq;
using UnityEngine;
using Facebook.Unity;
using TouchScript;
using TouchScript.Gestures;
using Object = UnityEngine.Object;

using uxGameCenter = uxLib.GameCenter.uxGameCenter;
using uxAppodeal = uxLib.Ads.uxAppodeal;

public class AppDelegate : AppDelegateBase {
	/// <summary>
	/// Holds the UTC ticks of the last launch or return to the foreground. It is reset in both
	/// places so that SaveStates does not count time spent in the background.
	/// </summary>
	public static long SessionTicks;

	protected internal override void ApplicationInit() {
        SessionTicks = DateTime.UtcNow.Ticks;
        // Runs before the player is loaded from storage.
        Storage.FixLoadingIssues();

		// Free builds select tk2d's Free platform.
		if (uxAssembly.Instance.IsFree) {
            tk2dSystem.CurrentPlatform = "Free";
		}
		Application.targetFrameRate = 60;
        var player = Player.RealPlayer;
        // The player is loaded first because the ad, language, sound and session choices below all
        // read it.
        player.LoadFromFile();

        #region Achievements & Leaderboards
        var achievements = uxGameCenter.Instance.Achievements;

        achievements.Add(new Alpha.Achievement("Favorite", 1));			    
        achievements.Add(new Alpha.Achievement("Mediator", 500));		    
        achievements.Add(new Alpha.Achievement("Tyrant", 1));               
        achievements.Add(new Alpha.Achievement("Visionary", 10, true));			             
        achievements.Add(new Alpha.Achievement("Righteous", 10));			
        achievements.Add(new Alpha.Achievement("Straight", 3, false, new int[]{1097,1383,1478,-1160})); 
        achievements.Add(new Alpha.Achievement("Oligarch", 50));	
        achievements.Add(new Alpha.Achievement("Militaristic", 20));
        achievements.Add(new Alpha.Achievement("Freedom", 20));				
        achievements.Add(new Alpha.Achievement("Risk", 10, true));					             
        achievements.Add(new Alpha.Achievement("RichMan", 10000000, true));			
        achievements.Add(new Alpha.Achievement("GoodBadCop", 5, false, new int[]{1096, 1097, 1098, 1099, 1100, 1101, 1250, 2210, 2218}));			
        achievements.Add(new Alpha.Achievement("Overbudget", 50000000, true));

        achievements.Add(new Alpha.Achievement("Unyielding", 50, true));			         
        achievements.Add(new Alpha.Achievement("Monarch", 50, true));				         
        achievements.Add(new Alpha.Achievement("Anarchist", 20));				             
        achievements.Add(new Alpha.Achievement("Patriot", 1000));				             
        achievements.Add(new Alpha.Achievement("Fabulously", 100000000));			         
        achievements.Add(new Alpha.Achievement("Conqueror", 50));				             
        achievements.Add(new Alpha.Achievement("Brain", 20));					             
        achievements.Add(new Alpha.Achievement("Performer", 10));				             
        achievements.Add(new Alpha.Achievement("Adored", 1));					             
        achievements.Add(new Alpha.Achievement("Castro", 50));				                 
        achievements.Add(new Alpha.Achievement("Untouchable", 25));			                 
        achievements.Add(new Alpha.Achievement("TrueLeader", 25));				             
        achievements.Add(new Alpha.Achievement("Victory", 10));				                 
        achievements.Add(new Alpha.Achievement("StoneWall", 25));				             
        achievements.Add(new Alpha.Achievement("Punisher", 50));				             
        achievements.Add(new Alpha.Achievement("OilKing", 25));				                 
        achievements.Add(new Alpha.Achievement("Armageddon", 5, true));				         
        achievements.Add(new Alpha.Achievement("BlackGold", 5));				             
        achievements.Add(new Alpha.Achievement("TexasTee", 20000000));				         
        achievements.Add(new Alpha.Achievement("Invader", 1));				                 
        achievements.Add(new Alpha.Achievement("Willpower", 20));				             
        achievements.Add(new Alpha.Achievement("Manowner", 10));				             
        achievements.Add(new Alpha.Achievement("Journalist", 10));				             
        achievements.Add(new Alpha.Achievement("Backer", 10));				                 
        achievements.Add(new Alpha.Achievement("LuckyOne", 50));				             
        achievements.Add(new Alpha.Achievement("Researcher", 10));				             
        achievements.Add(new Alpha.Achievement("Leader", 5));				                 
        achievements.Add(new Alpha.Achievement("Starkeeper", 500));				             
        achievements.Add(new Alpha.Achievement("Commander", 100));

        var leaderboards = uxGameCenter.Instance.Leaderboards;
        leaderboards.Add(new uxLib.GameCenter.uxLeaderboard(uxAssembly.Instance.LeaderboardID_Turns));
        
        // Converts reported progress into a count: Progress 0.5 on an achievement with Count 500
        // gives Value 250. A completion dialog opens only outside synchronization, so completions
        // that arrive while syncing show nothing. Every achievement added above is an
        // Alpha.Achievement, which the cast needs.
        uxGameCenter.Instance.AchievementChanged += achievement => {
			var a = achievement as Alpha.Achievement;
			a.Value = (int)(a.Progress * a.Count);
			if (!uxGameCenter.Instance.SynchronizationInProgress && achievement.Completed) {
                SceneController.Instance.DialogsPool.ShowDialog(AchievementDialog.Show(a));
			}
        };

        // The SDK is started and synchronized only after the achievements, the leaderboard and the
        // change handler are in place.
        uxGameCenter.Instance.StartSdk();
        uxGameCenter.Instance.Synchronize();

        #endregion

		//Appodeal support
        if (player.IsNoAdsPurchased) {
            uxAssembly.Instance.Appodeal.EnableBanner = false;
            uxAssembly.Instance.Appodeal.EnableInterstitial = false;
            uxAssembly.Instance.Appodeal.EnableSkippableVideo = false;
        }
        else {
            uxTapdaq.Instance.StartSdk();
        }
		uxAppodeal.Instance.StartSdk();

		var config = AppConfigurator.Instance;
		// The configurator is parented under the SceneController before it loads.
		config.transform.parent = SceneController.Instance.transform;
		config.Load();

		SmartLocalization.LanguageManager.Instance.ChangeLanguage(player.Language);
		SoundManager.Instance.MuteMusic = !player.MusicEnabled;
        SoundManager.Instance.MuteSfx = !player.SfxEnabled;

        KButton.ClickDefaultSfx = SoundManager.Instance.GetClip("Audio/SFX/ui_click");

		Input.multiTouchEnabled = false;
        // The local verifier is added before the purchase SDK starts.
        uxIapManager.Instance.AddVerifier(new uxIapLocalVerifier());
		uxIapManager.Instance.StartSdk();

		GameAnalytics.StartSdk();
        // User data is requested only when Facebook reports an existing login after
        // initialisation.
        FacebookHelper.Init(() => {
			if (FB.IsLoggedIn) {
                FacebookHelper.RequestUserData();
			}
        });

        // A saved campaign or scenario is resumed directly; otherwise the main menu opens with a
        // vertical transition.
        if (player.CurrentState == Player.SessionState.Campaign) {
            GameSession.Load(GameSession.Type.Campaign);
        }
        else if (player.CurrentState == Player.SessionState.Scenario) {
            GameSession.Load(GameSession.Type.Scenario);
        }
		else {
	        SceneTranslatorManager.Instance.SwitchScene("MainMenu", new VerticalSceneTranslator(0));
		}

        // Paid builds get the no-ads state without the money bonus. Once the flag is set, this
        // condition is false on later checks.
        if (!uxAssembly.Instance.IsFree && !Player.RealPlayer.IsNoAdsPurchased) {
            AdHelper.DisableFreeVersionAds(moneyBonus: false);
        }

        Help.QuestControlButtonVisible(true);
	}

	protected internal override void ApplicationQuit() {
	}

	protected internal override void ApplicationBecomeActive() {
        // Restarting the clock here keeps background time out of the next SaveStates total.
        SessionTicks = DateTime.UtcNow.Ticks;
		uxLib.LocalNotifications.Instance.Clear();
	    AppConfigurator.Instance.RequestUpdates();
	}

	protected internal override void ApplicationResignActive() {
        SaveStates();

        var date = DateTime.Now;
        // Schedules the quest reminder for the next local noon, treating times before 4:00 as
        // still part of the previous day. At 02:30 it fires at 12:00 the same day; at 10:00 or
        // 15:00 it fires at 12:00 the next day.
        if (DateTime.Now.Hour < 4) {
            date = new DateTime(date.Year, date.Month, date.Day, 12, 0, 0, DateTimeKind.Local);
        }
        else {
            date = new DateTime(date.Year, date.Month, date.Day, 12, 0, 0, DateTimeKind.Local).AddDays(1);
        }
		uxLib.LocalNotifications.Instance.ScheduleNotification("quest", LangLibrary.GetText("Quest.Notification"), 0, date);

        var board = BrokersBoard.GetLevel(Player.RealPlayer.BrokerLevel);
        // Computes the seconds until the brokers board is full at its current level: capacity
        // 1000, collected 400 and income 2 per second give 300. Nothing is scheduled when the
        // board is already full or the computed time has passed.
        float secondsToFull = (board.Capacity - Player.RealPlayer.BrokerIncome) / board.Income;
        if (secondsToFull > 0f) {
            date = Player.RealPlayer.BrokerLastUse.AddSeconds(secondsToFull);
            if (date > DateTime.UtcNow) {
		        uxLib.LocalNotifications.Instance.ScheduleNotification("brokersboard", LangLibrary.GetText("Notify.BrokersFull"), 0, date);
            }
        }
	}

    public static void SaveStates() {
        //save map
        if (Gameplay.Instance != null) {
            // The map position is saved only when the current root control is the world map.
            var worldMap = Gameplay.Instance.RootControl as WorldMap;
            if (worldMap != null) {
                worldMap.SaveMapPosition();
            }
        }

        //save player data
        var player = Player.RealPlayer;

        //add in-game time
        player.InGameTicks += DateTime.UtcNow.Ticks - SessionTicks;

        // The player is saved before the current session.
        player.SaveToFile(null, true);

        if (GameSession.Current != null) {
            GameSession.Current.Save();
        }
    }
}
