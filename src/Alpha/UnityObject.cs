using UnityEngine;

namespace Alpha {
    /// <summary>
    /// A base for loadable objects. Load applies the layer and sorting order to the whole object.
    /// </summary>
    public class UnityObject : MonoBehaviour {
        protected bool _isLoaded;
        private int _sortingOrder;

        public virtual int Layer {
            get {
                return gameObject.layer;
            }
            set {
                gameObject.layer = value;
            }
        }

        public virtual int SortingOrder {
            get {
                return _sortingOrder;
            }
            set {
                _sortingOrder = value;
            }
        }

        public virtual void Load() {
            Utils.ApplyLayer(gameObject, Layer);
            Utils.ApplySortingOrder(gameObject, SortingOrder);
            _isLoaded = true;
        }
    }
}
