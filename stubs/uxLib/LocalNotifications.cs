// Stand-in for the maker's library uxLib: the device's local notifications, kept one pending per id and logged.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace uxLib {
    public class LocalNotifications {
        public static readonly LocalNotifications Instance = new LocalNotifications();
        public readonly Dictionary<string, DateTime> Pending = new Dictionary<string, DateTime>();

        public void Clear() {
            Pending.Clear();
            Debug.Log("Notifications cleared");
        }

        public void ScheduleNotification(string id, string text, int badge, DateTime date) {
            Pending[id] = date;
            Debug.Log("Notification " + id + " scheduled for " + date.ToLocalTime() + ": " + text);
        }
    }
}
