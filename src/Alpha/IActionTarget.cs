using UnityEngine;

namespace Alpha {
    public interface IActionTarget {
        Vector2 Size { get; set; }
        Vector3 Position { get; set; }
        Vector3 Rotation { get; set; }
        Vector3 Scale { get; set; }
        Color Color { get; set; }
        bool Visible { get; set; }
        bool ActionsLocalMode { get; set; }

        void RunAction(Action action);
        void StopAction(Action action);
        void StopAction(int tag);
        void StopAllActions();
    }
}
