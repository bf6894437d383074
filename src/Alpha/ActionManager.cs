using System.Collections.Generic;

namespace Alpha {
    public class ActionManager {
        private readonly List<KeyValuePair<IActionTarget, Action>> _actions = new List<KeyValuePair<IActionTarget, Action>>();

        public void AddAction(IActionTarget target, Action action) {
            _actions.Add(new KeyValuePair<IActionTarget, Action>(target, action));
        }

        public void RemoveAction(IActionTarget target, Action action) {
            _actions.RemoveAll(pair => pair.Key == target && pair.Value == action);
        }

        public void RemoveAction(IActionTarget target, int tag) {
            _actions.RemoveAll(pair => pair.Key == target && pair.Value.Tag == tag);
        }

        public void RemoveTarget(IActionTarget target) {
            _actions.RemoveAll(pair => pair.Key == target);
        }

        /// <summary>
        /// Runs each action once and drops the finished ones. An action stopped by another one in
        /// the same frame is not run.
        /// </summary>
        public void Update(float deltaTime) {
            foreach (var pair in _actions.ToArray()) {
                if (_actions.Contains(pair) && pair.Value.Update(pair.Key, deltaTime)) {
                    _actions.Remove(pair);
                }
            }
        }
    }
}
