using System.Collections;
using System.Collections.Generic;

namespace Alpha {
    public class DialogsPool {
        private readonly Queue<IEnumerator> _dialogs = new Queue<IEnumerator>();

        /// <summary>
        /// Queues the dialog; it runs once the dialogs before it have ended.
        /// </summary>
        public void ShowDialog(IEnumerator dialog) {
            _dialogs.Enqueue(dialog);
            if (_dialogs.Count == 1) {
                SceneController.Instance.StartCoroutine(Run());
            }
        }

        private IEnumerator Run() {
            while (_dialogs.Count > 0) {
                var dialog = _dialogs.Peek();
                while (dialog.MoveNext()) {
                    yield return dialog.Current;
                }
                _dialogs.Dequeue();
            }
        }
    }
}
