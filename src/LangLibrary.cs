using SmartLocalization;

public static class LangLibrary {
    public static string GetText(string key) {
        return LanguageManager.Instance.GetTextValue(key);
    }
}
