/*
 * Supplies the storage hooks for the uxLib app configurator as a scene singleton. The bundled
 * appconf text asset gives the default configuration, and a JSON string kept in storage under
 * appconfig gives the saved one. A GameConfig service is registered with the base class.
 */
using UnityEngine;
using System.IO;

using uxLib.AppConfigurator;

public class AppConfigurator : uxLib.AppConfigurator.AppConfigurator {
    private static AppConfigurator _instance;

    public static AppConfigurator Instance {
        get {
            // Reuses an AppConfigurator already in the scene and creates a new one only if none is
            // found.
            if (_instance == null) {
                _instance = FindObjectOfType<AppConfigurator>();
                if (_instance == null) {
                    _instance = new GameObject("AppConfigurator").AddComponent<AppConfigurator>();
                }
            }
            return _instance;
        }
    }

    public override string Url {
        get {
            return "http://appconfdata.example/dictator2";
        }
    }

    protected override void RegisterServices() {
        AddService(new GameConfig());
    }

    protected override AppConfig LoadDefaultConfig() {
        var asset = Resources.Load<TextAsset>("appconf");
        return new AppConfig(asset.text);
    }

    protected override AppConfig LoadConfig() {
        var file = new ConfigFile();
        Storage.Load(file, "appconfig", null, null);
        if (file.Json != null) {
            return new AppConfig(file.Json);
        }
        // Returns null when storage held no JSON.
        return null;
    }

    protected override void SaveConfig(AppConfig config) {
        Storage.Save(new ConfigFile { Json = config.ToJson().ToJsonString() }, "appconfig");
    }

    private class ConfigFile : ISerializable {
        public string Json;

        public void Deserialize(BinaryReader reader) {
            // Reads back the single length-prefixed string that Serialize writes, so the two
            // methods must stay matched.
            Json = reader.ReadString();
        }

        public void Serialize(BinaryWriter writer) {
            writer.Write(Json);
        }
    }
}
