// Stand-in for the maker's library uxLib: the build's settings asset and the settings of SDKs with no calls here.
using UnityEngine;

namespace uxLib.Assemblies {
    public class uxAssemblyBase {
        public static uxAssemblyBase Instance;

        public uxAssemblyBase() {
            Instance = this;
        }

        public string BundleId {
            get { return Application.identifier; }
        }
    }

    public class uxIosAssembly {
    }

    public class uxAndroidAssembly {
    }

    public class uxGooglePlayAssembly {
    }

    public class uxAmazonAssembly {
    }

    public class uxUwpAssembly {
    }
}

namespace uxLib.Facebook {
    public class uxFacebookSettings {
    }
}

namespace uxLib.Analytics {
    public class uxGameAnalyticsSettings {
    }
}
