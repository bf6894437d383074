// Stand-in for the maker's library uxLib: in-app purchases. Billing answers unpaid and restores nothing.
using UnityEngine;

namespace uxLib.InAppPurchases {
    public class uxInAppPurchasesSettings {
    }

    public enum uxIapProductType {
        Consumable,
        NotConsumable
    }

    public class uxIapProduct {
        public readonly string Id;
        public readonly uxIapProductType Type;

        public uxIapProduct(string id, uxIapProductType type) {
            Id = id;
            Type = type;
        }
    }

    public class uxIapLocalVerifier {
    }

    public class uxIapManager {
        public static readonly uxIapManager Instance = new uxIapManager();

        public void AddVerifier(uxIapLocalVerifier verifier) {
        }

        public void StartSdk() {
            Debug.Log("In-app purchases: started, no purchase to restore");
        }
    }
}
