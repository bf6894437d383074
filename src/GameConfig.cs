using uxLib.AppConfigurator;

/// <summary>
/// Game settings that come from the remote config.
/// </summary>
public class GameConfig : IAppConfigService {
    public static int StagedInterstitialMin;
    public static int StagedInterstitialMax;

    public void Apply(AppConfig config) {
        var json = config.ToJson();
        StagedInterstitialMin = (int)json["StagedInterstitialMin"];
        StagedInterstitialMax = (int)json["StagedInterstitialMax"];
    }
}
