using UnityEngine;
using System.Globalization;

public static class Help {
    public static Vector2 ScreenSize {
        get { return new Vector2(Screen.width, Screen.height); }
    }

    public static Vector2 ScreenCenter {
        get { return ScreenSize / 2f; }
    }

    /// <summary>
    /// The size the GUI is laid out in: the screen's own.
    /// </summary>
    public static Vector2 TargetScreenSize {
        get { return ScreenSize; }
    }

    public static string FormatMoney(long money) {
        return "$" + money.ToString("N0", CultureInfo.InvariantCulture);
    }

    public static Color SetOpacity(Color color, float alpha) {
        color.a = alpha;
        return color;
    }

    public static void QuestControlButtonVisible(bool visible) {
        var button = GameObject.Find("QuestControlButton");
        if (button != null) {
            button.SetActive(visible);
        }
    }
}
