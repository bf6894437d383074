/*
 * Holds the game's app-wide configuration: achievement ids keyed by name, the leaderboard id,
 * in-app purchase products built from the bundle id, store and web links, and settings objects for
 * the ad, social, analytics, game-center and purchase services. Callers reach it through the
 * static Instance property, which casts the shared base-class instance, so that instance must be a
 * uxAssembly before any accessor here runs. Purchase products are built on first read and cached,
 * while scenario products and store URLs are rebuilt on every call. DeviceFamily classifies the
 * current screen size and needs no instance.
 */
using System.Collections.Generic;
using uxLib;
using uxLib.Ads;
using uxLib.Analytics;
using uxLib.Assemblies;
using uxLib.Facebook;
using uxLib.GameCenter;
using uxLib.InAppPurchases;
using uxLib.Tapdaq;

public class uxAssembly : uxAssemblyBase
{
    public bool IsFree;
    public string PaidAppID;

    /// <summary>
    /// The constructor fills each of these settings objects, so they are non-null after
    /// construction unless a caller later assigns null to one of these public fields.
    /// </summary>
    public uxAppodealSettings Appodeal;
    public uxFacebookSettings Facebook;
    public uxGameAnalyticsSettings GameAnalytics;
    public uxGameCenterSettings GameCenter;
    public uxInAppPurchasesSettings InAppPurchases;
    public uxTapdaqSettings Tapdaq;

    public uxAssembly()
    {
        // Maps each in-game achievement name to the id string passed to the achievement service.
        // Keys are case-sensitive, and adding a duplicate key here throws while the object is
        // being built.
        _achievementsIds = new Dictionary<string, string>
                               {
                                   {"Favorite", "ACHIEVEMENT_ID_FAVORITE"},
                                   {"Mediator", "ACHIEVEMENT_ID_MEDIATOR"},
                                   {"Tyrant", "ACHIEVEMENT_ID_TYRANT"},
                                   {"Visionary", "ACHIEVEMENT_ID_VISIONARY"},
                                   {"Righteous", "ACHIEVEMENT_ID_RIGHTEOUS"},
                                   {"Straight", "ACHIEVEMENT_ID_STRAIGHT"},
                                   {"Oligarch", "ACHIEVEMENT_ID_OLIGARCH"},
                                   {"Militaristic", "ACHIEVEMENT_ID_MILITARISTIC"},
                                   {"Freedom", "ACHIEVEMENT_ID_FREEDOM"},
                                   {"Risk", "ACHIEVEMENT_ID_RISK"},
                                   {"RichMan", "ACHIEVEMENT_ID_RICHMAN"},
                                   {"GoodBadCop", "ACHIEVEMENT_ID_GOODBADCOP"},
                                   {"Overbudget", "ACHIEVEMENT_ID_OVERBUDGET"},
                                   {"Unyielding", "ACHIEVEMENT_ID_UNYIELDING"},
                                   {"Monarch", "ACHIEVEMENT_ID_MONARCH"},
                                   {"Anarchist", "ACHIEVEMENT_ID_ANARCHIST"},
                                   {"Patriot", "ACHIEVEMENT_ID_PATRIOT"},
                                   {"Fabulously", "ACHIEVEMENT_ID_FABULOUSLY"},
                                   {"Conqueror", "ACHIEVEMENT_ID_CONQUEROR"},
                                   {"Brain", "ACHIEVEMENT_ID_BRAIN"},
                                   {"Performer", "ACHIEVEMENT_ID_PERFORMER"},
                                   {"Adored", "ACHIEVEMENT_ID_ADORED"},
                                   {"Castro", "ACHIEVEMENT_ID_CASTRO"},
                                   {"Untouchable", "ACHIEVEMENT_ID_UNTOUCHABLE"},
                                   {"TrueLeader", "ACHIEVEMENT_ID_TRUELEADER"},
                                   {"Victory", "ACHIEVEMENT_ID_VICTORY"},
                                   {"StoneWall", "ACHIEVEMENT_ID_STONEWALL"},
                                   {"Punisher", "ACHIEVEMENT_ID_PUNISHER"},
                                   {"OilKing", "ACHIEVEMENT_ID_OILKING"},
                                   {"Armageddon", "ACHIEVEMENT_ID_ARMAGEDDON"},
                                   {"BlackGold", "ACHIEVEMENT_ID_BLACKGOLD"},
                                   {"TexasTee", "ACHIEVEMENT_ID_TEXASTEE"},
                                   {"Invader", "ACHIEVEMENT_ID_INVADER"},
                                   {"Willpower", "ACHIEVEMENT_ID_WILLPOWER"},
                                   {"Manowner", "ACHIEVEMENT_ID_MANOWNER"},
                                   {"Journalist", "ACHIEVEMENT_ID_JOURNALIST"},
                                   {"LuckyOne", "ACHIEVEMENT_ID_LUCKYONE"},
                                   {"Researcher", "ACHIEVEMENT_ID_RESEARCHER"},
                                   {"Leader", "ACHIEVEMENT_ID_LEADER"},
                                   {"Starkeeper", "ACHIEVEMENT_ID_STARKEEPER"},
                                   {"Commander", "ACHIEVEMENT_ID_COMMANDER"},
                                   {"Backer", "ACHIEVEMENT_ID_BACKER"},
                               };

        Appodeal = new uxAppodealSettings();
        Facebook = new uxFacebookSettings();
        GameAnalytics = new uxGameAnalyticsSettings();
        GameCenter = new uxGameCenterSettings();
        InAppPurchases = new uxInAppPurchasesSettings();
        Tapdaq = new uxTapdaqSettings();
    }

    /// <summary>
    /// Readonly, so the map set in the constructor can't be replaced, though its entries could
    /// still be changed through the reference.
    /// </summary>
    private readonly Dictionary<string, string> _achievementsIds;

    /// <summary>
    /// Turns an achievement name into its service id. For example, "Brain" gives
    /// "ACHIEVEMENT_ID_BRAIN".
    /// </summary>
    public string GetAchievementId(string achievementName)
    {
        string achievementId;
        // An unknown name yields null instead of throwing, so callers must check the result. A
        // null name makes Dictionary.TryGetValue throw ArgumentNullException.
        return _achievementsIds.TryGetValue(achievementName, out achievementId) ? achievementId : null;
    }

    /// <summary>
    /// Every read returns the same fixed leaderboard id; it does not depend on the bundle id.
    /// </summary>
    public string LeaderboardID_Turns { get { return "LEADERBOARD_ID_TURNS"; } }

    /// <summary>
    /// Backing caches for the lazily built products below; each stays null until its property is
    /// first read.
    /// </summary>
    private uxIapProduct _iapStarCoins1;
    private uxIapProduct _iapStarCoins2;
    private uxIapProduct _iapStarCoins3;
    private uxIapProduct _iapStarCoins3Sale;
    private uxIapProduct _iapStarCoins4;
    private uxIapProduct _iapStarCoins5;
    private uxIapProduct _iapUnlockMoreCards;
    private uxIapProduct _iapUnlockMoreCardsSale;
    private uxIapProduct _iapNoAds;

    public uxIapProduct IAP_StarCoins1
    {
        // The product is built on first read and then reused. Because BundleId is read only at
        // that moment, a later change to BundleId does not change an already cached product id.
        get { return _iapStarCoins1 ?? (_iapStarCoins1 = new uxIapProduct(BundleId + ".iap.starcoins1", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_StarCoins2
    {
        get { return _iapStarCoins2 ?? (_iapStarCoins2 = new uxIapProduct(BundleId + ".iap.starcoins2", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_StarCoins3
    {
        get { return _iapStarCoins3 ?? (_iapStarCoins3 = new uxIapProduct(BundleId + ".iap.starcoins3", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_StarCoins3_Sale
    {
        // The sale product is a separate store id from the regular one, so purchase handling must
        // recognise both.
        get { return _iapStarCoins3Sale ?? (_iapStarCoins3Sale = new uxIapProduct(BundleId + ".iap.starcoins3.sale", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_StarCoins4
    {
        get { return _iapStarCoins4 ?? (_iapStarCoins4 = new uxIapProduct(BundleId + ".iap.starcoins4", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_StarCoins5
    {
        get { return _iapStarCoins5 ?? (_iapStarCoins5 = new uxIapProduct(BundleId + ".iap.starcoins6", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_UnlockMoreCards
    {
        // Marked consumable, so the store lets the player buy it more than once.
        get { return _iapUnlockMoreCards ?? (_iapUnlockMoreCards = new uxIapProduct(BundleId + ".iap.unlockcards", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_UnlockMoreCards_Sale
    {
        get { return _iapUnlockMoreCardsSale ?? (_iapUnlockMoreCardsSale = new uxIapProduct(BundleId + ".iap.unlockcards.sale", uxIapProductType.Consumable)); }
    }

    public uxIapProduct IAP_NoAds
    {
        // The only cached product marked NotConsumable, so the store treats it as a one-time
        // purchase.
        get { return _iapNoAds ?? (_iapNoAds = new uxIapProduct(BundleId + ".iap.noads", uxIapProductType.NotConsumable)); }
    }

    /// <summary>
    /// The prefix has no trailing separator, so the id number is appended directly to it.
    /// </summary>
    public string IAP_ScenarioPrefix { get { return BundleId + ".iap.scenario"; } }
    /// <summary>
    /// Builds a fresh non-consumable product on each call instead of caching one. For example, id 3
    /// gives BundleId + ".iap.scenario3", and a negative id -3 gives ".iap.scenario-3".
    /// </summary>
    public uxIapProduct IAP_Scenario(int id)
    {
        return new uxIapProduct(IAP_ScenarioPrefix + id, uxIapProductType.NotConsumable);
    }

    public string GetApplicationGlobalHTTPUrl()
    {
        return "http://www.ixlaria.com";
    }

    public string IxlariaFbUrl { get { return "https://www.facebook.com/ixlaria"; } }

    /// <summary>
    /// Returns the web page for an app on the Google Play store.
    /// </summary>
    public string GetApplicationHttpUrl(string appId = null)
    {
        // A null or empty appId both fall back to the current app.
        if (string.IsNullOrEmpty(appId))
        {
            // Reads the bundle id from the singleton, not from this object, so the two must be the
            // same instance for the default to match this assembly.
            appId = Instance.BundleId;
        }
        return string.Format("http://play.google.com/store/apps/details?id={0}", appId);
    }

    public string GetApplicationStoreUrl(string appId = null)
    {
        if (string.IsNullOrEmpty(appId))
        {
            appId = Instance.BundleId;
        }
        return string.Format("market://details?id={0}", appId);
    }

    public string GetRateAndReviewUrl(string appId = null)
    {
        if (string.IsNullOrEmpty(appId))
        {
            appId = Instance.BundleId;
        }
        return string.Format("market://details?id={0}", appId);
    }

    /// <summary>
    /// Classifies the device only by screen pixel size, so a window size or orientation change can
    /// change the result between reads.
    /// </summary>
    public static DeviceFamily DeviceFamily
    {
        get
        {
            var ret = global::DeviceFamily.Unknown;
            var devicePoints = new UnityEngine.Vector2(UnityEngine.Screen.width, UnityEngine.Screen.height);
            var maxPoints = UnityEngine.Mathf.Max(devicePoints.x, devicePoints.y);
            // The exact 1280x720 check must come before the maxPoints == 1280 branch. Otherwise a
            // 720p screen would fall through to iPhone5, while other sizes with a long side of
            // 1280, such as 1280x800, still reach that branch.
            if (devicePoints.x == 1280 && devicePoints.y == 720 || devicePoints.y == 1280 && devicePoints.x == 720)
            {
                ret = global::DeviceFamily.HdReady;
            }
            else if (maxPoints == 1920)
            {
                // Any screen whose long side is 1920 matches here, whatever its short side.
                ret = global::DeviceFamily.FullHd;
            }
            else if (maxPoints == 1024 || maxPoints == 2048)
            {
                ret = global::DeviceFamily.iPhone4; // == iPad3,iPad2
            }
            else if (maxPoints == 960 || maxPoints == 480)
            {
                ret = global::DeviceFamily.iPhone4; // iPhone4S, iPhone4
            }
            else if (maxPoints == 1136)
            {
                ret = global::DeviceFamily.iPhone5; // iPhone5S
            }
            else if (maxPoints == 1334)
            {
                ret = global::DeviceFamily.iPhone6;
            }
            else if (maxPoints == 1280)
            {
                // Only screens with a long side of 1280 that are not exactly 720 pixels on the
                // other side get here.
                ret = global::DeviceFamily.iPhone5;
            }
            else if (maxPoints == 800)
            {
                ret = global::DeviceFamily.iPhone6;
            }
            // Sizes that match none of the listed values return Unknown.
            return ret;
        }
    }

    /// <summary>
    /// Hides the base Instance with a typed view. The cast throws InvalidCastException if the
    /// shared instance is not a uxAssembly.
    /// </summary>
    public static new uxAssembly Instance { get { return (uxAssembly)uxAssemblyBase.Instance; } }
    /// <summary>
    /// The cast goes through object because the two types are not related at compile time. At run
    /// time it throws InvalidCastException unless the shared instance really is that platform type,
    /// and the same holds for the accessors below.
    /// </summary>
    public static new uxIosAssembly Ios { get { return (uxIosAssembly)(object)uxAssemblyBase.Instance; } }
    public static new uxAndroidAssembly Android { get { return (uxAndroidAssembly)(object)uxAssemblyBase.Instance; } }
    public static new uxGooglePlayAssembly GooglePlay { get { return (uxGooglePlayAssembly)(object)uxAssemblyBase.Instance; } }
    public static new uxAmazonAssembly Amazon { get { return (uxAmazonAssembly)(object)uxAssemblyBase.Instance; } }
    public static new uxUwpAssembly WindowsPhoneAssembly { get { return (uxUwpAssembly)(object)uxAssemblyBase.Instance; } }
}
