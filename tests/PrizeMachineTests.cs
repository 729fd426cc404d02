/*
 * Checks the prize machine. A spin costs 100 coins and plays the machine animation. The timed
 * Deactivate pays the first entry of the prize queue and removes it. The queue is saved in
 * PlayerPrefs under prizeMachineListString, and characters already owned are left out of it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PrizeMachineTests : GameTest
{
    [Fact]
    public void SpinCostsCoinsAndPaysTheFirstPrizeOfTheQueue()
    {
        PlayerPrefs.SetInt("moneyBalance", 250);
        PlayerPrefs.Save();
        StartAtMenu();
        // Character 1 is selected first, so the check below shows that winning character 2 leaves
        // the current choice alone.
        Run("call Characters SelectChar 1", "call Characters CalculateRentAvalible");
        Run("call MainMenu ActivateEvent 1 0", "call PrizeMachine Activate");
        Assert.Equal(150, Storage.GetMoneyBalance());
        Assert.Equal("prizedevise", Get<Animator>("PrizeMachine/Machine").playedState);
        Assert.False(Active("PrizeMachine/Spin"));
        // While spinning, Spin and the shop's Back are hidden, and Escape leaves the machine open.
        Assert.False(Active("Shop/Back"));
        Run("key Escape");
        Assert.True(Active("PrizeMachine"));

        Run("call PrizeMachine Deactivate", "wait 0.6");
        Assert.True(Characters.current.GetIfPurchaced(2));
        Assert.True(Storage.IfItemPurchased("com.dorverel.zcmc.actionhero"));
        Assert.Equal(1, Characters.current.GetCurrentChar());
        // The paid character entry is dropped, and the rest of the queue keeps its order.
        Assert.Equal(new[] { "b0", "c3", "b3" }, PlayerPrefsX.GetStringArray("prizeMachineListString"));
        Assert.True(Active("PrizeMachine/Spin"));
        Assert.True(Active("Shop/Back"));

        Run("call PrizeMachine Activate", "call PrizeMachine Deactivate", "wait 0.6");
        // The next spin costs 100 of the 150 left, and the b0 prize adds 200: 50 + 200 = 250.
        Assert.Equal(50 + 200, Storage.GetMoneyBalance());
        Assert.Equal(new[] { "c3", "b3" }, PlayerPrefsX.GetStringArray("prizeMachineListString"));
        Run("key Escape");
        Assert.False(Active("PrizeMachine"));
        Assert.True(Active("MainMenu"));
    }

    [Fact]
    public void SavedQueueComesBackAndTheLastBonusStays()
    {
        // The single saved entry is the queue used at start.
        PlayerPrefs.SetInt("prizemachineLastVersion", 1);
        PlayerPrefsX.SetStringArray("prizeMachineListString", new[] { "b3" });
        PlayerPrefs.SetInt("moneyBalance", 100);
        PlayerPrefs.Save();
        StartAtMenu();
        Run("call Canvas LoadShop 1", "call PrizeMachine Activate", "call PrizeMachine Deactivate", "wait 0.6");
        Assert.True(BonusShop.current.GetIfPurchased(3));
        Assert.True(PlayerPrefs.HasKey("gainX2BonusTime"));
        // Paying the last bonus leaves its entry in the saved queue and in the list.
        Assert.Equal(new[] { "b3" }, PlayerPrefsX.GetStringArray("prizeMachineListString"));
        Assert.Single(PrizeMachine.current.prizeMachineList);
    }

    [Fact]
    public void OwnedCharactersLeaveTheQueue()
    {
        PlayerPrefs.SetInt("item.com.dorverel.zcmc.actionhero", 1);
        PlayerPrefs.Save();
        StartAtMenu();
        Run("call Canvas LoadShop 1");
        // Character 2 is owned through its item key, so no entry holds it and b0 comes first.
        Assert.DoesNotContain(PrizeMachine.current.prizeMachineList, p => p.characters != null && p.characters.pos == 2);
        Assert.Equal("b0", PlayerPrefsX.GetStringArray("prizeMachineListString").First());
    }
}
