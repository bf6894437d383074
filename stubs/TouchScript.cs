// Stand-in for the TouchScript SDK: the tap gesture is only a component here.
namespace TouchScript.Gestures {
    public class TapGesture : UnityEngine.MonoBehaviour {
    }
}
