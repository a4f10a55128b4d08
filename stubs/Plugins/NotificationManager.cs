// Stand-in for Simple Android Notifications' NotificationManager (Assets.SimpleAndroidNotifications): scheduled
// notifications are kept in a list and logged instead of being handed to Android.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public static class NotificationManager
    {
        static readonly List<NotificationParams> scheduled = new List<NotificationParams>();
        static int lastId;

        public static int SendWithAppIcon(TimeSpan delay, string title, string message, Color smallIconColor, NotificationIcon smallIcon = NotificationIcon.Bell, bool silent = false)
        {
            NotificationParams n = new NotificationParams
            {
                Id = ++lastId, Delay = delay, Title = title, Message = message, Ticker = message,
                SmallIcon = smallIcon, SmallIconColor = smallIconColor, LargeIcon = "app_icon", Sound = !silent, Vibrate = !silent
            };
            scheduled.Add(n);
            Debug.Log("[Notification] #" + n.Id + " in " + delay + ": " + title + " - " + message);
            return n.Id;
        }

        public static void CancelAll()
        {
            // Clears only this in-memory list; unlike the real plug-in, nothing scheduled on the
            // device is cancelled.
            scheduled.Clear();
            Debug.Log("[Notification] all cancelled");
        }
    }
}
