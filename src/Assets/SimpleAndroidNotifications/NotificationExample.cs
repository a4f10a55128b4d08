namespace Assets.SimpleAndroidNotifications
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Examples of using this API
    /// *NOTICE* Schedule methods use keyword 'params'. That means you can write notification params in two ways:
    /// 
    /// Separated by coma:
    /// NotificationManager.SendCustom(5, "Title", "Message", Color.white, NotificationIcon.Clock);
    /// 
    /// Object with initializer:
    /// NotificationManager.SendCustom(new NotificationParams {
    ///     Id = 34,
    ///     Title = "NotificationTitle",
    ///     Message = "And its message",
    ///     Ticker = "Ticker",
    ///     Sound = true,
    ///     Vibrate = false,
    ///     Light = true,
    ///     SmallIcon = NotificationIcon.Heart,
    ///     SmallIconColor = new Color(0, 0.5f, 0),
    ///     LargeIcon = "app_icon",
    ///     Delay = TimeSpan.FromSeconds(5) });
    /// </summary>
    public class NotificationExample : MonoBehaviour
    {
        /// <summary>
        /// Clears earlier notifications, then schedules one message two minutes out with the app
        /// icon.
        /// </summary>
        public void ScheduleNormal()
        {
            CancelAll();

            NotificationManager.SendWithAppIcon(TimeSpan.FromMinutes(2), "**fucckerssddf**", "Come and explore new levels!", new Color(0, 0.6f, 1), NotificationIcon.Message);
        }

        public void CancelAll()
        {
            NotificationManager.CancelAll();
        }
    }
}
