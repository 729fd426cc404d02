// Stand-in for the device's local notifications (the Simple Android Notifications plug-in): a sent
// notification is kept and logged, a cancelled one dropped; nothing reaches a device.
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
        internal readonly Dictionary<int, NotificationParams> kept = new Dictionary<int, NotificationParams>();

        internal static NotificationManager State => Engine.Service<NotificationManager>();

        public static int SendCustom(NotificationParams p)
        {
            State.kept[p.Id] = p;
            Debug.Log("Notification " + p.Id + " in " + p.Delay + ": " + p.Title + " " + p.Message);
            return p.Id;
        }

        public static void Cancel(int id) => State.kept.Remove(id);

        public static NotificationCallback GetNotificationCallback() => null;
    }

    public class NotificationIdHandler
    {
        int lastId;

        public static int GetNotificationId() => ++Engine.Service<NotificationIdHandler>().lastId;

        public static List<int> GetScheduledNotificaions() => NotificationManager.State.kept.Keys.OrderBy(i => i).ToList();
    }
}
