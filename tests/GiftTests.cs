/*
 * Checks the gift screen from card push to payout. A push fills the prize text, and Activate plays
 * the box animation and locks the back key. The box's Deactivate plus timed waits pay the coins,
 * unlock the key and start the next wait. PlayerPrefs saved before StartAtMenu seed the streak and
 * the position in the free gift list.
 */
using System;
using UnityEngine;
using Xunit;

public class GiftTests : GameTest
{
    [Fact]
    public void FreeGiftCountsUpPaysAndStartsTheWait()
    {
        StartAtMenu();
        Run("call 2FreeGift(Clone) Push");
        Assert.Equal("20", Text("PrizeCoinText"));
        Run("call Gift Activate");
        Assert.True(Get<Animator>("GiftScreen/Box").GetBool("get"));
        Assert.True(AndroidBackButton.blockControl);

        // The payout is timed: one second after Deactivate the balance is still 0, and a second
        // later it is 20.
        Run("call Box Deactivate", "wait 1");
        Assert.Equal(0, Storage.GetMoneyBalance());
        Run("wait 1");
        Assert.Equal("20", Text("CoinCount"));
        Assert.Equal(20, Storage.GetMoneyBalance());
        Assert.True(Active("GiftScreen/Play"));
        Assert.False(AndroidBackButton.blockControl);
        Assert.Equal(360, GlobalVariable.GetFreeGiftWaitTimer());
        // Right after paying, the 360 wait has not passed since lastFreeGift, and the list has
        // moved on to its next value, 30.
        Assert.False(CheckTimer.current.Check(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer()));
        Assert.Equal(30, GetValue.current.GetElement());
        Assert.True(Active("Reminder(Clone)"));

        Run("call Gift LoadGame");
        Assert.True(Active("MainMenu"));
        Assert.False(Active("GiftScreen"));
    }

    [Fact]
    public void DailyRewardFollowsTheStreakAndResetsAfterTwoDays()
    {
        PlayerPrefs.SetInt("dayInGame", 3);
        // A last daily gift 25 hours ago keeps the streak, so day 3 pays 40 and the saved counter
        // moves to 4.
        PlayerPrefs.SetString("lastDailyGift", DateTime.Now.AddHours(-25).ToBinary().ToString());
        PlayerPrefs.Save();
        StartAtMenu();
        Run("call 3DailyReward(Clone) Push");
        Assert.Equal("40", Text("PrizeCoinText"));
        Assert.Equal("3 Days in a row!", Text("Day0/Label"));
        Assert.Equal("50", Text("Day1/Price"));
        Run("call Gift Activate", "call BoxDaily Deactivate", "wait 2");
        Assert.Equal(40, Storage.GetMoneyBalance());
        Assert.Equal(4, PlayerPrefs.GetInt("dayInGame"));

        // Three days back breaks the streak: reopening the gift shows day 1 and its 20-coin prize.
        GameManager.current.lastDailyGift = DateTime.Now.AddDays(-3);
        Run("call Gift LoadGame", "call Canvas LoadGift 1");
        Assert.Equal("20", Text("PrizeCoinText"));
        Assert.Equal("1 Days in a row!", Text("Day0/Label"));
    }

    [Fact]
    public void LastFreeGiftValueRepeats()
    {
        // From the last index of FreeGift, using an element still leaves 100 as the value, so the
        // list does not run past its end.
        PlayerPrefs.SetInt("freeGiftPosition", GlobalVariable.FreeGift.Length - 1);
        PlayerPrefs.Save();
        StartAtMenu();
        GetValue.current.ElementSuccsessUsed();
        Assert.Equal(100, GetValue.current.GetElement());
    }
}
