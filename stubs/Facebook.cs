// Stand-in for the Facebook SDK for Unity: nobody is logged in, so the Graph API answers an error.
using System;
using System.Collections.Generic;

namespace Facebook.Unity {
    public class GraphResult {
        public string Error;
        public IDictionary<string, object> ResultDictionary;
    }

    public static class FB {
        public static bool IsLoggedIn {
            get { return false; }
        }

        public static void Init(Action onInitComplete) {
            onInitComplete();
        }

        public static void API(string query, Action<GraphResult> callback) {
            callback(new GraphResult { Error = "Not logged in" });
        }
    }
}
