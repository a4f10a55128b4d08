/*
 * Holds the settings for one scheduled notification as plain public fields.
 */
namespace Assets.SimpleAndroidNotifications
{
    using System;
    using UnityEngine;

    public class NotificationParams
    {
        public int Id;
        /// <summary>
        /// Sound, vibration and light start on; other fields keep type defaults, so Delay is zero.
        /// </summary>
        public bool Sound = true;
        public bool Vibrate = true;
        public bool Light = true;
        public TimeSpan Delay;

        public string Title;
        public string Message;
        public string Ticker;

        public NotificationIcon SmallIcon;
        public Color SmallIconColor;

        /// <summary>
        /// Should be name of png image
        /// </summary>
        public string LargeIcon;
    }
}
