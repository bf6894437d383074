// Stand-in for the maker's library uxLib: the ad services. Plain stand-ins that log the ads they show.
using System;
using System.Linq;
using UnityEngine;
using uxLib.Assemblies;

namespace uxLib.Ads {
    public class uxAppodealSettings {
        public bool EnableBanner = true;
        public bool EnableInterstitial = true;
        public bool EnableSkippableVideo = true;
    }

    [Flags]
    public enum AppodealAdType {
        Interstitial = 1,
        SkippableVideo = 2,
        RewardedVideo = 4,
        Banner = 8
    }

    public class AppodealShowResult {
        public bool Watched;
    }

    public class uxAppodeal {
        public static readonly uxAppodeal Instance = new uxAppodeal();
        private uxAppodealSettings _settings;

        /// <summary>
        /// Reads the settings the build's assembly holds, and shows the banner if it is enabled.
        /// </summary>
        public void StartSdk() {
            var assembly = uxAssemblyBase.Instance;
            _settings = (uxAppodealSettings)assembly.GetType().GetFields().First(field => field.FieldType == typeof(uxAppodealSettings)).GetValue(assembly);
            Debug.Log("Appodeal: started");
            if (IsLoaded(AppodealAdType.Banner)) {
                Debug.Log("Appodeal: banner shown");
            }
        }

        public bool IsLoaded(AppodealAdType type) {
            return _settings != null
                && ((type & AppodealAdType.RewardedVideo) != 0
                    || (type & AppodealAdType.Interstitial) != 0 && _settings.EnableInterstitial
                    || (type & AppodealAdType.SkippableVideo) != 0 && _settings.EnableSkippableVideo
                    || (type & AppodealAdType.Banner) != 0 && _settings.EnableBanner);
        }

        public void ShowAd(AppodealAdType type, Action<AppodealAdType, AppodealShowResult> callback = null) {
            var loaded = IsLoaded(type);
            Debug.Log(loaded ? "Appodeal: shown " + type : "Appodeal: no " + type + " loaded");
            if (callback != null) {
                callback(type, new AppodealShowResult { Watched = loaded });
            }
        }
    }
}

namespace uxLib.Tapdaq {
    public class uxTapdaqSettings {
    }

    public class uxTapdaq {
        public static readonly uxTapdaq Instance = new uxTapdaq();
        private bool _started;
        private bool _loaded;

        public void StartSdk() {
            _started = true;
            Debug.Log("Tapdaq: started");
        }

        public void LoadInterstitial() {
            _loaded = _started;
        }

        public void ShowInterstitial() {
            Debug.Log(_loaded ? "Tapdaq: cross-promo interstitial shown" : "Tapdaq: no cross-promo interstitial loaded");
            _loaded = false;
        }
    }
}
