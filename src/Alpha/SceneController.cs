using UnityEngine;

namespace Alpha {
    /// <summary>
    /// The scene's driver: it runs the actions every frame and the dialogs one after another.
    /// </summary>
    public class SceneController : MonoBehaviour {
        private static SceneController _instance;

        public static bool IsShuttingDown;

        public readonly DialogsPool DialogsPool = new DialogsPool();
        public readonly ActionManager ActionManager = new ActionManager();
        public bool TouchEnabled = true;

        public static SceneController Instance {
            get {
                if (_instance == null) {
                    _instance = FindObjectOfType<SceneController>();
                    if (_instance == null) {
                        _instance = new GameObject("SceneController").AddComponent<SceneController>();
                    }
                }
                return _instance;
            }
        }

        private void Update() {
            ActionManager.Update(Time.deltaTime);
        }

        private void OnApplicationQuit() {
            IsShuttingDown = true;
        }
    }
}
