/*
 * Checks the reminder dialog in front of notification scheduling and the ids it saves. Yes
 * schedules twenty notifications and stores their ids in PlayerPrefs. A later call, even after a
 * restart, replaces that stored set with new ids. Later closes without scheduling, and No saves a
 * refusal after which no dialog or scheduling follows.
 */
using Assets.SimpleAndroidNotifications;
using UnityEngine;
using Xunit;

public class NotificationTests : GameTest
{
    [Fact]
    public void AcceptedReminderSchedulesTwentyAndReplacesThemLaterAcrossRestarts()
    {
        StartAtMenu();
        Run("call LocalPush ScheduleNotification FreeGift");
        Assert.Equal("Receive reminder\nwhen gift is ready?", Text("Reminder(Clone)/textReminder"));
        Assert.Empty(NotificationIdHandler.GetScheduledNotificaions());

        Run("call Reminder(Clone) YesButton", "frames 1");
        Assert.Null(Engine.Find("Reminder(Clone)"));
        Assert.Equal(20, NotificationIdHandler.GetScheduledNotificaions().Count);
        // Ids run 1 to 20 and are saved joined by '|'.
        Assert.Equal("1|2|3|4|5|6|7|8|9|10|11|12|13|14|15|16|17|18|19|20", PlayerPrefs.GetString("LocalPush.freeGiftId"));
        Assert.Contains("Notification 2 in 1.00:00:00: FreeGift", log.ToString());
        Assert.Contains("Notification 3 in 8.00:00:00: FreeGift 😿🎁💰You don't want your Free Gift?", log.ToString());

        // Once accepted, a second FreeGift call shows no dialog: ids 21 to 40 replace 1 to 20, so
        // the count stays 20.
        Run("call LocalPush ScheduleNotification FreeGift", "frames 1");
        Assert.Null(Engine.Find("Reminder(Clone)"));
        Assert.Equal(21, NotificationIdHandler.GetScheduledNotificaions()[0]);
        Assert.Equal(20, NotificationIdHandler.GetScheduledNotificaions().Count);

        Run("call LocalPush ScheduleNotification DailyReward", "frames 1");
        // The restart keeps this test's prefs file, so the saved ids survive. The next free gift
        // call replaces 21 to 40 with 61 to 80, which leaves daily reward's 41 to 60 in front and
        // 40 in all.
        StartAtMenu();
        Run("call LocalPush ScheduleNotification FreeGift", "frames 1");
        Assert.Equal(40, NotificationIdHandler.GetScheduledNotificaions().Count);
        Assert.Equal(41, NotificationIdHandler.GetScheduledNotificaions()[0]);
        Assert.StartsWith("41|42|", PlayerPrefs.GetString("LocalPush.dailyRewardId"));
        Assert.StartsWith("61|62|", PlayerPrefs.GetString("LocalPush.freeGiftId"));
    }

    [Fact]
    public void RefusedReminderStopsSchedulingAndLaterAsksAgain()
    {
        StartAtMenu();
        Run("call LocalPush ScheduleNotification DailyReward", "call Reminder(Clone) LaterButton", "frames 1");
        Assert.Null(Engine.Find("Reminder(Clone)"));
        Assert.Empty(NotificationIdHandler.GetScheduledNotificaions());

        Run("call LocalPush ScheduleNotification DailyReward", "call Reminder(Clone) NoButton", "frames 1");
        // No saves 1 under allowScheduleNotification; after that a call shows no dialog and
        // schedules nothing.
        Assert.Equal(1, PlayerPrefs.GetInt("allowScheduleNotification"));
        Run("call LocalPush ScheduleNotification DailyReward", "frames 1");
        Assert.Null(Engine.Find("Reminder(Clone)"));
        Assert.Empty(NotificationIdHandler.GetScheduledNotificaions());
    }
}
