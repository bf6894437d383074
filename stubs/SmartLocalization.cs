// Stand-in for the Smart Localization SDK: a language is a flat key-to-text JSON file in Resources/Localization.
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace SmartLocalization {
    public class LanguageManager {
        public static readonly LanguageManager Instance = new LanguageManager();
        private Dictionary<string, string> _texts = new Dictionary<string, string>();

        public void ChangeLanguage(string code) {
            _texts = JsonSerializer.Deserialize<Dictionary<string, string>>(Resources.Load<TextAsset>("Localization/" + code).text);
        }

        public string GetTextValue(string key) {
            string text;
            return _texts.TryGetValue(key, out text) ? text : null;
        }
    }
}
