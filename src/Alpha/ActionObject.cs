/*
 * Gives a Unity object the properties and calls that an action system drives: size, position,
 * rotation, scale, color and visibility. Position and rotation read and write either the local or
 * the world transform, depending on ActionsLocalMode, while scale is always local. Running and
 * stopping actions is handed to the scene controller's ActionManager with this object as the
 * target, and destroying the object removes it from that manager. Once the object is loaded, layer
 * and sorting order changes are pushed to the whole game object through Utils.
 */
using UnityEngine;

namespace Alpha {
    public class ActionObject : UnityObject, IActionTarget {
        /// <summary>
        /// This is a stored value only. Nothing here measures the object, so it stays zero until a
        /// setter or subclass assigns it.
        /// </summary>
        protected Vector2 _size;
        private bool _local;

        /// <summary>
        /// The color is stored only; no renderer is changed here.
        /// </summary>
        protected Color _color = Color.white;

        public ActionObject() {
        }

        protected virtual void OnDestroy() {
            // Removes this target from the ActionManager so that it keeps no actions for a
            // destroyed object.
            StopAllActions();
        }

        #region IActionTarget implementation
        public virtual Vector2 Size {
            get {
                return _size;
            }
            set {
                _size = value;
            }
        }

        public virtual Vector3 Position {
            get {
                return _local ? transform.localPosition : transform.position;
            }
            set {
                if (_local) {
                    transform.localPosition = value;
                }
                else {
                    transform.position = value;
                }
            }
        }

        public virtual Vector3 Rotation {
            get {
                // Unity reports Euler angles normalized to 0–360, so setting (0, 0, -90) reads
                // back as (0, 0, 270).
                return _local ? transform.localRotation.eulerAngles : transform.rotation.eulerAngles;
            }
            set {
                if (_local) {
                    transform.localRotation = Quaternion.Euler(value);
                }
                else {
                    transform.rotation = Quaternion.Euler(value);
                }
            }
        }

        public virtual Vector3 Scale {
            get {
                return transform.localScale;
            }
            set {
                transform.localScale = value;
            }
        }

        public virtual Color Color {
            get {
                return _color;
            }
            set {
                _color = value;
            }
        }

        public virtual bool Visible {
            get {
                // Reports activeSelf, the object's own flag, so a child under an inactive parent
                // can still read true.
                return gameObject.activeSelf;
            }
            set {
                gameObject.SetActive(value);
            }
        }

        public virtual bool ActionsLocalMode {
            get {
                return _local;
            }
            set {
                _local = value;
            }
        }
        #endregion

        #region UnityObject overrides
        public override int Layer {
            get {
                return base.Layer;
            }
            set {
                base.Layer = value;

                // Before loading, only the base value is stored and nothing is applied to the
                // hierarchy.
                if (_isLoaded) {
                    Utils.ApplyLayer(gameObject, value);
                }
            }
        }

        public override int SortingOrder {
            get {
                return base.SortingOrder;
            }
            set {
                base.SortingOrder = value;

                if (_isLoaded) {
                    Utils.ApplySortingOrder(gameObject, value);
                }
            }
        }
        #endregion

        #region IActionTarget members
        public virtual void RunAction(Action action) {
            // Every action call is skipped while the scene controller is shutting down. A call
            // made then is simply dropped and the ActionManager is not reached.
            if (!SceneController.IsShuttingDown) {
                SceneController.Instance
                                    .ActionManager
                                    .AddAction(this, action);
            }
        }
        
        public virtual void StopAction(Action action) {
            if (!SceneController.IsShuttingDown) {
                SceneController.Instance
                                    .ActionManager
                                    .RemoveAction(this, action);
            }
        }
        
        public virtual void StopAction(int tag) {
            if (!SceneController.IsShuttingDown) {
                SceneController.Instance
                                    .ActionManager
                                    .RemoveAction(this, tag);
            }
        }

        public virtual void StopAllActions() {
            if (!SceneController.IsShuttingDown) {
                SceneController.Instance.ActionManager.RemoveTarget(this);
            }
        }
        #endregion
    }
}
