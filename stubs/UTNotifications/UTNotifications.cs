// Stands in for the UTNotifications push plug-in: hands out a registration id, keeps scheduled local notifications and delivers them when due.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UTNotifications
{
    public class ReceivedNotification
    {
        public string title, text;
        public int id;
        public IDictionary<string, string> userData;
    }

    public class Manager : MonoBehaviour
    {
        static Manager instance;
        public static Manager Instance
        {
            get
            {
                if (instance == null) instance = new GameObject("UTNotificationsManager").AddComponent<Manager>();
                return instance;
            }
        }

        public event Action<string, string> OnSendRegistrationId;
        // Never raised: nobody taps a notification here.
        public event Action<ReceivedNotification> OnNotificationClicked { add { } remove { } }
        public event Action<IList<ReceivedNotification>> OnNotificationsReceived;

        bool on = true;
        readonly List<(DateTime due, ReceivedNotification n)> waiting = new List<(DateTime, ReceivedNotification)>();

        public bool Initialize(bool willHandleReceivedNotifications, int startId = 0, bool incrementalId = false)
        {
            Engine.Post(() => OnSendRegistrationId?.Invoke("FCM", "push-" + Engine.DeviceId));
            return true;
        }

        public void SetNotificationsEnabled(bool enabled) { on = enabled; }
        public bool NotificationsEnabled() { return on; }

        public void PostLocalNotification(string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1)
        {
            ScheduleNotification(0, title, text, id, userData, notificationProfile, badgeNumber);
        }

        // A notification with the id of a waiting one replaces it.
        public void ScheduleNotification(int triggerInSeconds, string title, string text, int id, IDictionary<string, string> userData = null, string notificationProfile = null, int badgeNumber = -1)
        {
            CancelNotification(id);
            waiting.Add((DateTime.UtcNow.AddSeconds(triggerInSeconds), new ReceivedNotification { title = title, text = text, id = id, userData = userData }));
        }

        public void CancelNotification(int id) { waiting.RemoveAll(w => w.n.id == id); }

        void Update()
        {
            List<ReceivedNotification> due = new List<ReceivedNotification>();
            foreach ((DateTime when, ReceivedNotification n) in waiting)
                if (when <= DateTime.UtcNow) due.Add(n);
            if (due.Count == 0) return;
            waiting.RemoveAll(w => due.Contains(w.n));
            if (on) OnNotificationsReceived?.Invoke(due);
        }
    }
}
