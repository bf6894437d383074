// Stand-in for the maker's library uxLib: remote config. It downloads for real from Url, or from the
// setting APPCONF_URL when set, and hands the config to the registered services.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Http;
using System.Text.Json.Nodes;
using UnityEngine;

namespace uxLib.AppConfigurator {
    public interface IAppConfigService {
        void Apply(AppConfig config);
    }

    public class AppConfig {
        private readonly JsonObject _json;

        public AppConfig(string json) {
            _json = JsonNode.Parse(json).AsObject();
        }

        public JsonObject ToJson() {
            return _json;
        }
    }

    public abstract class AppConfigurator : MonoBehaviour {
        private static readonly HttpClient _http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly List<IAppConfigService> _services = new List<IAppConfigService>();

        public abstract string Url { get; }

        protected abstract void RegisterServices();

        protected abstract AppConfig LoadDefaultConfig();

        protected abstract AppConfig LoadConfig();

        protected abstract void SaveConfig(AppConfig config);

        protected void AddService(IAppConfigService service) {
            _services.Add(service);
        }

        public void Load() {
            RegisterServices();
            Apply(LoadConfig() ?? LoadDefaultConfig());
        }

        public void RequestUpdates() {
            StartCoroutine(Download(Environment.GetEnvironmentVariable("APPCONF_URL") ?? Url));
        }

        private void Apply(AppConfig config) {
            foreach (var service in _services) {
                service.Apply(config);
            }
        }

        private IEnumerator Download(string url) {
            var request = _http.GetStringAsync(url);
            while (!request.IsCompleted) {
                yield return null;
            }
            try {
                var config = new AppConfig(request.Result);
                Apply(config);
                SaveConfig(config);
                Debug.Log("App config updated from " + url);
            }
            catch (Exception e) {
                Debug.LogWarning("App config not updated from " + url + ": " + e.GetBaseException().Message);
            }
        }
    }
}
