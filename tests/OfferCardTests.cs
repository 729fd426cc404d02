/*
 * Checks which offer cards the main menu builds, in what order and where, and what each one opens.
 * Prefs saved before StartAtMenu set the balance, gift times, start level and counters that decide
 * the choice. Cards lists the names of the live cards in EventManager's list.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class OfferCardTests : GameTest
{
    /// <summary>
    /// Where(c =&gt; c) uses Unity's object truth test, so destroyed cards drop out.
    /// </summary>
    static string[] Cards() => EventManager.current.InstantiatedEventList.Where(c => c).Select(c => c.name).ToArray();

    /// <summary>
    /// Ints go through SetInt and DateTimes as their ToBinary value in a string; other types are
    /// ignored. Save writes the file before the game reads it at start.
    /// </summary>
    static void SavePrefs(params (string key, object value)[] values)
    {
        foreach (var (key, value) in values)
        {
            if (value is int i) PlayerPrefs.SetInt(key, i);
            else if (value is DateTime d) PlayerPrefs.SetString(key, d.ToBinary().ToString());
        }
        PlayerPrefs.Save();
    }

    [Fact]
    public void CardsAreChosenOrderedLaidOutAndPushed()
    {
        StartAtMenu();
        Assert.Equal(new[] { "2FreeGift(Clone)", "3DailyReward(Clone)", "0Video(Clone)" }, Cards());
        // Three cards sit 250 apart, centred on zero.
        Assert.Equal(new[] { 250f, 0f, -250f }, EventManager.current.InstantiatedEventList.Select(c => c.transform.localPosition.y));
        Assert.Equal("Get daily reward", Text("3DailyReward(Clone)/_text"));
        Assert.Equal("Earn coins", Text("0Video(Clone)/_text"));

        Run("call 3DailyReward(Clone) Push");
        Assert.True(Active("BoxDaily"));
        Assert.Equal(GameManager.GameMenu.Gift, GameManager.current.GetCurrentGameMenu());
    }

    [Fact]
    public void WaitingGiftsShowCountdownsThatRefreshOnFocus()
    {
        // Gifts taken just now turn both gift cards into countdown cards.
        SavePrefs(("lastFreeGift", DateTime.Now), ("lastDailyGift", DateTime.Now), ("FreeGiftWaitTimerPos", 1), ("currentStartLevel", 10));
        StartAtMenu();
        Assert.Equal(new[] { "0Video(Clone)", "6FreeGiftTimer(Clone)", "7DailyRewardTimer(Clone)" }, Cards());
        Assert.Equal("Next free gift 5H 59M", Text("6FreeGiftTimer(Clone)/_text"));
        Assert.Equal("Next daily reward after \n23H 59M", Text("7DailyRewardTimer(Clone)/_text"));

        // Clearing the last free gift time and sending focus rewrites the same timer card with the
        // ready text.
        GameManager.current.lastFreeGift = DateTime.MinValue;
        Run("focus");
        Assert.Equal("Free gift", Text("6FreeGiftTimer(Clone)/_text"));
    }

    [Fact]
    public void MoreThanThreeOffersKeepTheBestPriorities()
    {
        // With 150 coins and both gifts waiting, the three cards kept are video, prize machine and
        // skip level.
        SavePrefs(("moneyBalance", 150), ("lastFreeGift", DateTime.Now), ("lastDailyGift", DateTime.Now), ("FreeGiftWaitTimerPos", 1));
        StartAtMenu();
        Assert.Equal(new[] { "0Video(Clone)", "1PrizeMachine(Clone)", "5SkipLevel(Clone)" }, Cards());
        Assert.Equal("Win a prize", Text("1PrizeMachine(Clone)/_text"));
    }

    [Fact]
    public void ARentalOrAFreePlayerGiftStandsAlone()
    {
        // A counter of 10 brings the free player gift, shown alone at y 0.
        SavePrefs(("freePlayerStartEventCounter", 10));
        StartAtMenu();
        Assert.Equal(new[] { "4PlayerGift(Clone)" }, Cards());
        Assert.Equal(0f, EventManager.current.InstantiatedEventList[0].transform.localPosition.y);

        // Renting a character and showing the menu again replaces the set with the single rented
        // card.
        Characters.current.CalculateRentAvalible();
        Characters.current.RentCharacter(Characters.current.GetCharacterForRent());
        Run("call MainMenu SetActive false", "call MainMenu SetActive true");
        Assert.Equal(new[] { "8RentedCharacter(Clone)" }, Cards());
    }

    [Fact]
    public void EachEventOpensWhatItNames()
    {
        SavePrefs(("moneyBalance", 100));
        StartAtMenu();
        // Event 5 with 100 coins spends all 100, raises the start level to 2 and logs the event.
        // Repeated with no coins left, it opens the shop's coin page instead.
        Run("call MainMenu ActivateEvent 5 0");
        Assert.Equal(2, GameManager.current.currentStartLevel);
        Assert.Equal(0, Storage.GetMoneyBalance());
        Assert.Contains("DDNA: event skipLevel", log.ToString());

        Run("call MainMenu ActivateEvent 5 0");
        Assert.True(Active("Shop/Coins"));
        Run("call Shop Back", "call MainMenu ActivateEvent 8 0");
        Assert.True(Active("Shop/Rent"));
        Run("call Shop Back", "call MainMenu ActivateEvent 1 0");
        Assert.True(Active("Shop/PrizeMachine"));
        Assert.Equal(GameManager.GameMenu.PrizeMachine, GameManager.current.GetCurrentGameMenu());
        Run("call Shop Back", "call MainMenu ActivateEvent 6 0");
        Assert.True(Active("GiftScreen/Box"));
        Run("call Gift LoadGame", "call MainMenu ActivateEvent 4 0");
        Assert.Equal(GameManager.GameMenu.Run, GameManager.current.GetCurrentGameMenu());
        Assert.False(Active("MainMenu"));
    }
}
