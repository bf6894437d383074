/*
 * Wraps the ad SDKs behind static calls that apply the game's gating rules. Interstitials are
 * shown only in the free build, to players without the no-ads purchase and outside the main
 * tutorial, either after an optional delay or only every few calls. Video ads mute sound and block
 * touches with a full-screen collider. The completion callback restores both and then reports
 * whether the video was watched. DisableFreeVersionAds marks a player as ad-free.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Alpha;
using TouchScript.Gestures;
using uxLib.Ads;

using uxGameCenter = uxLib.GameCenter.uxGameCenter;
using uxAppodeal = uxLib.Ads.uxAppodeal;

public static class AdHelper {
    /// <summary>
    /// -1 means no countdown is running. Any other value counts the calls left before the next
    /// interstitial.
    /// </summary>
    private static int step = -1;
    public static void ShowStagedInterstitial(float delay = 0f) {
        if (step == -1) {
            // The int overload of Random.Range excludes its upper bound, so the gap is between Min
            // and Max-1 calls. Example: a draw of 3 returns on the first two calls, shows on the
            // third, then resets to -1.
            step = UnityEngine.Random.Range(GameConfig.StagedInterstitialMin, GameConfig.StagedInterstitialMax);
        }
        if (--step > 0) {
            return;
        }
        step = -1;
        ShowInterstitial(delay);
    }

    public static void ShowInterstitial(float delay = 0f) {
        if (!uxAssembly.Instance.IsFree || Player.RealPlayer.IsNoAdsPurchased || Player.RealPlayer.MainTutorialEnabled) {
            return;
        }
        if (delay > 0f) {
            // The coroutine runs on the SceneController and calls ShowInterstitial again with no
            // delay, so the gating is checked again when the delay ends.
            SceneController.Instance.StartCoroutine(ShowInterstitialCoroutine(delay));
        }
        else {
            uxAppodeal.Instance.ShowAd(AppodealAdType.Interstitial);
        }
    }

    private static IEnumerator ShowInterstitialCoroutine(float delay = 0f) {
        yield return new WaitForSeconds(delay);
        ShowInterstitial();
    }

    public static bool HasRewardedVideo {
        get {
            return !Player.RealPlayer.MainTutorialEnabled && uxAppodeal.Instance.IsLoaded(AppodealAdType.RewardedVideo);
        }
    }

    public static void ShowRewardedVideo(Action<bool> callback) {
        if (!HasRewardedVideo) {
            if (callback != null) {
                callback(false);
            }
            return;
        }

        // Saves the current mute flags so the callback restores the player's own settings rather
        // than unmuting everything.
        var bgmMuted = SoundManager.Instance.MuteMusic;
        var sfxMuted = SoundManager.Instance.MuteSfx;
        if (!bgmMuted) {
            SoundManager.Instance.MuteMusic = true;
        }
        if (!sfxMuted) {
            SoundManager.Instance.MuteSfx = true;
        }

        SceneController.Instance.TouchEnabled = false;
        // An invisible object in front of the scene (z = -99) carries a tap gesture and a
        // screen-sized collider to catch touches while the ad plays. The callback destroys it.
        var touchesLock = new GameObject("touchesLock");
        touchesLock.transform.position = new Vector3(Help.ScreenCenter.x, Help.ScreenCenter.y, -99f);
        touchesLock.AddComponent<MeshRenderer>();
        touchesLock.AddComponent<TapGesture>();
        touchesLock.AddComponent<BoxCollider2D>().size = Help.TargetScreenSize;
        uxAppodeal.Instance.ShowAd(AppodealAdType.RewardedVideo, (type, result) => {
            SceneController.Instance.TouchEnabled = true;
            GameObject.Destroy(touchesLock);
            SoundManager.Instance.MuteMusic = bgmMuted;
            SoundManager.Instance.MuteSfx = sfxMuted;
            if (callback != null) {
                callback(result.Watched);
            }
        });
    }

    public static bool HasSkippableVideo {
        get {
            return !Player.RealPlayer.MainTutorialEnabled && uxAppodeal.Instance.IsLoaded(AppodealAdType.Interstitial | AppodealAdType.SkippableVideo);
        }
    }

    public static void ShowSkippableVideo(Action<bool> callback) {
        // Follows the same flow as ShowRewardedVideo, using the combined Interstitial and
        // SkippableVideo type for both the availability check and the show call.
        if (!HasSkippableVideo) {
            if (callback != null) {
                callback(false);
            }
            return;
        }

        var bgmMuted = SoundManager.Instance.MuteMusic;
        var sfxMuted = SoundManager.Instance.MuteSfx;
        if (!bgmMuted) {
            SoundManager.Instance.MuteMusic = true;
        }
        if (!sfxMuted) {
            SoundManager.Instance.MuteSfx = true;
        }

        SceneController.Instance.TouchEnabled = false;
        var touchesLock = new GameObject("touchesLock");
        touchesLock.transform.position = new Vector3(Help.ScreenCenter.x, Help.ScreenCenter.y, -99f);
        touchesLock.AddComponent<MeshRenderer>();
        touchesLock.AddComponent<TapGesture>();
        touchesLock.AddComponent<BoxCollider2D>().size = Help.TargetScreenSize;
        uxAppodeal.Instance.ShowAd(AppodealAdType.Interstitial | AppodealAdType.SkippableVideo, (type, result) => {
            SceneController.Instance.TouchEnabled = true;
            GameObject.Destroy(touchesLock);
            SoundManager.Instance.MuteMusic = bgmMuted;
            SoundManager.Instance.MuteSfx = sfxMuted;
            if (callback != null) {
                callback(result.Watched);
            }
        });
    }

    public static void LoadCrossPromoInterstitial() {
        // Cross-promo calls are skipped once no-ads is bought. Unlike ShowInterstitial, they do
        // not check the free build or the tutorial.
        if (!Player.RealPlayer.IsNoAdsPurchased) {
            uxLib.Tapdaq.uxTapdaq.Instance.LoadInterstitial();    
        }
    }

    public static void ShowCrossPromoInterstitial() {
        if (!Player.RealPlayer.IsNoAdsPurchased) {
            uxLib.Tapdaq.uxTapdaq.Instance.ShowInterstitial();   
        }
    }

    public static void DisableFreeVersionAds(bool moneyBonus = true) {
        // Besides setting the no-ads flag, this unlocks one card and, when asked and a session is
        // open, adds money. AppDelegate passes false for paid builds.
        Player.RealPlayer.IsNoAdsPurchased = true;
        CardsLibrary.Cards[25].Unlock();
        if (moneyBonus && GameSession.Current != null) {
            GameSession.Current.Money += 500000;
        }
    }
}
