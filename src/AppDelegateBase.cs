using UnityEngine;

/// <summary>
/// Turns Unity's messages into the application's lifecycle calls.
/// </summary>
public abstract class AppDelegateBase : MonoBehaviour {
    protected internal abstract void ApplicationInit();

    protected internal abstract void ApplicationQuit();

    protected internal abstract void ApplicationBecomeActive();

    protected internal abstract void ApplicationResignActive();

    private void Awake() {
        ApplicationInit();
    }

    private void OnApplicationPause(bool paused) {
        if (paused) {
            ApplicationResignActive();
        }
        else {
            ApplicationBecomeActive();
        }
    }

    private void OnApplicationQuit() {
        ApplicationQuit();
    }
}
