// Stand-in for the 2D Toolkit's system settings: the platform name its assets are picked by.
public static class tk2dSystem {
    public static string CurrentPlatform;
}
