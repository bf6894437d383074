using UnityEngine;

using Alpha;

public class Gameplay : MonoBehaviour {
    public static Gameplay Instance;

    public KGUI RootControl;

    private void Awake() {
        Instance = this;
        RootControl = new GameObject("WorldMap").AddComponent<WorldMap>();
        RootControl.transform.parent = transform;
    }
}
