using Facebook.Unity;

public static class FacebookHelper {
    public static string UserName;

    public static void Init(System.Action callback) {
        FB.Init(callback);
    }

    public static void RequestUserData() {
        FB.API("/me", result => {
            if (result.Error == null) {
                UserName = result.ResultDictionary["name"] as string;
            }
        });
    }
}
