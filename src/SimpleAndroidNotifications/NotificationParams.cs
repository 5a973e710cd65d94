/*
 * A plain set of public fields describing one notification.
 */
using System;
using UnityEngine;

namespace SimpleAndroidNotifications
{
    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title;
        public string Message;
        public string Ticker;
        public NotificationIcon SmallIcon;
        public Color SmallIconColor;
        public string LargeIcon;
        /// <summary>
        /// Only the three flags have initializers, so a new instance starts with them true and
        /// every other field at its type's default.
        /// </summary>
        public bool Sound = true;
        public bool Vibrate = true;
        public bool Light = true;

    }
}
