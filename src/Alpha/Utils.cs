using UnityEngine;

namespace Alpha {
    public static class Utils {
        public static void ApplyLayer(GameObject obj, int layer) {
            obj.layer = layer;
            foreach (Transform child in obj.transform) {
                ApplyLayer(child.gameObject, layer);
            }
        }

        public static void ApplySortingOrder(GameObject obj, int sortingOrder) {
            foreach (var renderer in obj.GetComponentsInChildren<Renderer>()) {
                renderer.sortingOrder = sortingOrder;
            }
        }
    }
}
