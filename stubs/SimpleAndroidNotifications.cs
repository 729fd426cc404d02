// Stand-in for the device's local notifications (the Simple Android Notifications plug-in): a sent
// notification's id is kept in PlayerPrefs and the notification logged, a cancelled one dropped;
// nothing reaches a device.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.SimpleAndroidNotifications
{
    public enum NotificationIcon { Bell, Clock, Event, Heart, Message, Star }

    public enum NotificationExecuteMode { Inexact, Exact, ExactAndAllowWhileIdle }

    public class NotificationParams
    {
        public int Id;
        public TimeSpan Delay;
        public string Title, Message, Ticker, LargeIcon, CallbackData;
        public bool Sound, Vibrate, Light;
        public int[] Vibration;
        public int LightOnMs, LightOffMs;
        public Color LightColor, SmallIconColor;
        public NotificationIcon SmallIcon;
        public NotificationExecuteMode ExecuteMode;
    }

    public class NotificationCallback
    {
        public int Id;
        public string Data;
    }

    public class NotificationManager
    {
        const string KeptKey = "SimpleAndroidNotifications.scheduled";

        /// <summary>The scheduled ids, kept in PlayerPrefs as the plug-in keeps them.</summary>
        internal static List<int> Kept() =>
            PlayerPrefs.GetString(KeptKey).Split(',', StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToList();

        static void Keep(IEnumerable<int> ids) => PlayerPrefs.SetString(KeptKey, string.Join(",", ids.Distinct().OrderBy(i => i)));

        public static int SendCustom(NotificationParams p)
        {
            Keep(Kept().Append(p.Id));
            Debug.Log("Notification " + p.Id + " in " + p.Delay + ": " + p.Title + " " + p.Message);
            return p.Id;
        }

        public static void Cancel(int id) => Keep(Kept().Where(i => i != id));

        public static NotificationCallback GetNotificationCallback() => null;
    }

    public class NotificationIdHandler
    {
        const string LastIdKey = "SimpleAndroidNotifications.lastId";

        /// <summary>The next id after the last one given, across restarts: never one still scheduled.</summary>
        public static int GetNotificationId()
        {
            int id = PlayerPrefs.GetInt(LastIdKey) + 1;
            PlayerPrefs.SetInt(LastIdKey, id);
            return id;
        }

        public static List<int> GetScheduledNotificaions() => NotificationManager.Kept();
    }
}
