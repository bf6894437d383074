// Stand-in for the Unity engine's runtime services: screen, application, time, log, resources, assets.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine {
    /// <summary>
    /// The screen here is fixed at 1080 by 1920, whereas Unity reports the real screen.
    /// </summary>
    public static class Screen {
        public static int width = 1080;
        public static int height = 1920;
    }

    public static class Application {
        public static int targetFrameRate = -1;
        /// <summary>
        /// In Unity this path is read-only, but here it is a field that can be set.
        /// </summary>
        public static string persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), identifier);

        public static string identifier {
            get { return "com.example.game"; }
        }
    }

    public static class Input {
        public static bool multiTouchEnabled = true;
    }

    public static class Time {
        public static float time;
        public static float deltaTime;
    }

    public static class Debug {
        public static void Log(object message) {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message) {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message) {
            Console.Error.WriteLine("Error: " + message);
        }

        public static void LogException(Exception exception) {
            Console.Error.WriteLine(exception);
        }
    }

    public static class Resources {
        /// <summary>
        /// Reads the file Resources/path.* beside the program, or gives null.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new() {
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            if (file == null) {
                return null;
            }
            var asset = new T { name = Path.GetFileName(path) };
            var text = asset as TextAsset;
            if (text != null) {
                text.text = File.ReadAllText(file);
            }
            var sprite = asset as Sprite;
            if (sprite != null) {
                // A PNG's width and height are big-endian at bytes 16 and 20 of its header.
                var header = File.ReadAllBytes(file);
                sprite.rect = new Rect { width = ReadBigEndian(header, 16), height = ReadBigEndian(header, 20) };
            }
            return asset;
        }

        private static int ReadBigEndian(byte[] bytes, int offset) {
            return bytes[offset] << 24 | bytes[offset + 1] << 16 | bytes[offset + 2] << 8 | bytes[offset + 3];
        }
    }

    public class TextAsset : Object {
        public string text;
    }

    public class Sprite : Object {
        public Rect rect;
    }

    public class Font : Object {
    }

    public class AudioClip : Object {
    }

    public class WaitForSeconds {
        internal readonly float Seconds;

        public WaitForSeconds(float seconds) {
            Seconds = seconds;
        }
    }
}

namespace UnityEngine.SceneManagement {
    public struct Scene {
        public string name;
    }

    /// <summary>
    /// Scenes are not written: loading one makes it the active scene and logs it.
    /// </summary>
    public static class SceneManager {
        private static Scene _active;

        /// <summary>
        /// This only records the name. Unity loads the scene in the next frame and, by default,
        /// unloads the objects of the scene before it.
        /// </summary>
        public static void LoadScene(string name) {
            _active.name = name;
            Debug.Log("Scene loaded: " + name);
        }

        public static Scene GetActiveScene() {
            return _active;
        }
    }
}
