/*
 * Checks through AdHelper when the game shows ads, reading what the ad stubs log while Game.Log
 * captures the console. Each test starts a fresh game with Game.Start, then changes
 * Player.RealPlayer, GameConfig or the build's ad settings before calling AdHelper. The tests
 * cover the staged interstitial countdown, the cases that skip an interstitial, what the video
 * callbacks get and restore, and what turning off the free version's ads does.
 */
using Alpha;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class AdTests {
    /// <summary>
    /// The Appodeal stub logs "Appodeal: shown " followed by the ad type, so this matches only a
    /// shown interstitial and not the "no Interstitial loaded" line.
    /// </summary>
    private const string Interstitial = "shown Interstitial";

    [Fact]
    public void StagedInterstitialShowsOnceTheCountdownEnds() {
        Game.Start(true);
        Player.RealPlayer.MainTutorialEnabled = false;
        // With the minimum and maximum both 3, the countdown is exactly 3 calls: the first two
        // show nothing, the third shows an interstitial, and the fourth is expected to show none
        // again.
        GameConfig.StagedInterstitialMin = 3;
        GameConfig.StagedInterstitialMax = 3;
        Assert.DoesNotContain(Interstitial, Game.Log(() => { AdHelper.ShowStagedInterstitial(); AdHelper.ShowStagedInterstitial(); }));
        Assert.Contains(Interstitial, Game.Log(() => AdHelper.ShowStagedInterstitial()));
        Assert.DoesNotContain(Interstitial, Game.Log(() => AdHelper.ShowStagedInterstitial()));
    }

    [Fact]
    public void InterstitialIsSkippedInTutorialAfterNoAdsAndInThePaidBuild() {
        Game.Start(true);
        // The main tutorial is still on after a fresh start, so this interstitial is expected to
        // be skipped.
        Assert.DoesNotContain(Interstitial, Game.Log(() => AdHelper.ShowInterstitial()));
        Player.RealPlayer.MainTutorialEnabled = false;
        // A 2 second delay: after 1.9 seconds of frames nothing is shown yet, and the next 0.2
        // seconds bring the total to 2.1, past the delay.
        Assert.DoesNotContain(Interstitial, Game.Log(() => { AdHelper.ShowInterstitial(2f); Engine.Frame(1.9f); }));
        Assert.Contains(Interstitial, Game.Log(() => Engine.Frame(0.2f)));
        Player.RealPlayer.IsNoAdsPurchased = true;
        Assert.DoesNotContain(Interstitial, Game.Log(() => AdHelper.ShowInterstitial()));

        // A paid start sets the no-ads flag, so it is cleared again here to leave the paid build
        // as the only reason to skip.
        Game.Start(false);
        Player.RealPlayer.MainTutorialEnabled = false;
        Player.RealPlayer.IsNoAdsPurchased = false;
        Assert.DoesNotContain(Interstitial, Game.Log(() => AdHelper.ShowInterstitial()));
    }

    [Fact]
    public void VideosCallBackAndRestoreSoundAndTouch() {
        Game.Start(true);
        bool? watched = null;
        AdHelper.ShowRewardedVideo(result => watched = result);
        // The stub calls back at once from ShowAd, so the result is already set when
        // ShowRewardedVideo returns; with the tutorial still on, it is expected to be false.
        Assert.False(watched);

        Player.RealPlayer.MainTutorialEnabled = false;
        SoundManager.Instance.MuteMusic = true;
        SoundManager.Instance.MuteSfx = false;
        AdHelper.ShowRewardedVideo(result => watched = result);
        Assert.True(watched);
        // Music was muted and effects were not before the video, and both are expected to be back
        // that way, with touch on again and no touchesLock object left.
        Assert.True(SoundManager.Instance.MuteMusic);
        Assert.False(SoundManager.Instance.MuteSfx);
        Assert.True(SceneController.Instance.TouchEnabled);
        Assert.True(GameObject.Find("touchesLock") == null);

        AdHelper.ShowSkippableVideo(result => watched = result);
        Assert.True(watched);
        // The stub keeps a reference to these settings from StartSdk, so turning both ad kinds off
        // here makes it report neither as loaded.
        uxAssembly.Instance.Appodeal.EnableInterstitial = false;
        uxAssembly.Instance.Appodeal.EnableSkippableVideo = false;
        AdHelper.ShowSkippableVideo(result => watched = result);
        Assert.False(watched);
    }

    [Fact]
    public void NoAdsStopsCrossPromoAndGivesMoneyOnlyWithASessionAndTheBonus() {
        Game.Start(true);
        Assert.Contains("interstitial shown", Game.Log(() => { AdHelper.LoadCrossPromoInterstitial(); AdHelper.ShowCrossPromoInterstitial(); }));
        AdHelper.DisableFreeVersionAds();
        Assert.Contains(25, Player.RealPlayer.UnlockedCards);
        // The Tapdaq stub logs on every ShowInterstitial call, so an empty log means the game no
        // longer calls it after the free version's ads are turned off.
        Assert.Equal("", Game.Log(() => { AdHelper.LoadCrossPromoInterstitial(); AdHelper.ShowCrossPromoInterstitial(); }));

        GameSession.Load(GameSession.Type.Campaign);
        // Game.Start leaves no session, so the earlier call had nowhere to put money; with a
        // campaign session, false still gives nothing and the default call adds 500000.
        AdHelper.DisableFreeVersionAds(false);
        Assert.Equal(0, GameSession.Current.Money);
        AdHelper.DisableFreeVersionAds();
        Assert.Equal(500000, GameSession.Current.Money);
    }
}
