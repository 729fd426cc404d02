/*
 * Drives the shop through the game's test harness and checks the results. Each test starts the
 * game through the GameTest base and sends Run commands such as taps, frame steps, waits, network
 * toggles and method calls. It then checks prefs, the money balance, bonus state, spawned dialogs
 * and the captured log. The tests cover characters, timed bonuses, and store purchases that fail,
 * have no connection, succeed or are restored. The tests read shared singletons such as
 * Shop.current, so every test starts the game before it uses them.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// This is true only when every button of the current shop is interactable. The purchase tests
    /// use it to check that the buttons stay locked while a store request is pending and are
    /// released when it ends.
    /// </summary>
    static bool ShopButtonsOn() => Array.TrueForAll(Shop.current.buttons, b => b.interactable);

    [Fact]
    public void CharactersAreSelectedPricedRentedForRunsAndBought()
    {
        // A unique temp name keeps runs apart. The environment variable points startup at the
        // file, and the file is deleted straight after Start, so the prices must be loaded during
        // Start.
        var prices = Path.Combine(Path.GetTempPath(), "prices-" + Guid.NewGuid() + ".json");
        File.WriteAllText(prices, "{\"com.dorverel.zcmc.grandma\": {\"text\": \"$0.99\", \"amount\": 0.99, \"currency\": \"USD\"}}");
        Environment.SetEnvironmentVariable("STORE_PRICES_FILE", prices);
        Start();
        File.Delete(prices);
        // Selecting character 1 after the tap and two frames is saved to the currentCharacter
        // pref.
        Run("tap", "frames 2", "call Characters SelectChar 1");
        Assert.Equal(1, PlayerPrefs.GetInt("currentCharacter"));
        Assert.Equal("$0.99", Characters.current.GetCharCost(3));
        Assert.True(Characters.current.GetIfPurchaced(0));

        // Character 3 is the one offered for rent here. A rental lasts one run: after one restart
        // its event still exists, and after a second restart it is gone and character 1 returns.
        Characters.current.CalculateRentAvalible();
        Assert.Equal(3, Characters.current.GetCharacterForRent());
        Characters.current.RentCharacter(3);
        Assert.Equal(3, Characters.current.GetCurrentChar());
        Run("call Canvas RestartGame");
        Assert.True(Characters.current.GetIfrentedCharacterEventExist());
        Run("call Canvas RestartGame");
        Assert.False(Characters.current.GetIfrentedCharacterEventExist());
        Assert.Equal(1, Characters.current.GetCurrentChar());

        Characters.current.CalculateRentAvalible();
        Characters.current.RentCharacter(Characters.current.GetCharacterForRent());
        // After buying character 4, the balance must equal the free player reward coins, and the
        // bought character leaves the rent list.
        Characters.current.PurchaceChar(4);
        Assert.Equal(GlobalVariable.FreePlayerRewardCoins, Storage.GetMoneyBalance());
        Assert.True(Characters.current.GetIfPurchaced(4));
        Assert.DoesNotContain(Characters.current.charactersForRent, r => r.num == 4);
    }

    [Fact]
    public void TimedBonusRunsAndExpires()
    {
        StartAtMenu(SystemLanguage.Russian);
        Run("call Canvas LoadShop 1");
        // Bonus 3 is timed. Right after it is taken, 23H 59M remain and it becomes the active
        // bonus; bonus 1 adds 1000 coins.
        Shop.current.GetBonus(3);
        Assert.Equal("Истекает через: 23H 59M", BonusShop.current.GetTimeLeft(3));
        Assert.Same(BonusShop.current.GetObjectByPosition(3), BonusShop.current.GetActiveBonus());
        Shop.current.GetBonus(1);
        Assert.Equal(1000, Storage.GetMoneyBalance());

        // The add date is kept as a DateTime binary value in a string, so moving it back two days
        // leaves no time left and clears the purchase.
        BonusShop.current.GetObjectByPosition(3).addedDate = DateTime.Now.AddDays(-2).ToBinary().ToString();
        Assert.Equal("", BonusShop.current.GetTimeLeft(3));
        Assert.False(BonusShop.current.GetIfPurchased(3));
    }

    [Fact]
    public void UnpaidPurchaseShowsTheErrorAndGivesTheControlsBack()
    {
        StartAtMenu();
        // With no paid purchase queued, the connect dialog holds the buttons locked through the
        // wait. One frame later it gives way to the error dialog, the buttons unlock and no coins
        // are granted.
        Run("call Canvas LoadShop 3", "call IAPManager BuyMyItem com.dorverel.zcmc.1000coins");
        Assert.Equal("Connecting to \nGoogle Play.\n Please wait.", Text("IAPConnect(Clone)/_text"));
        Run("wait 0.5");
        Assert.False(ShopButtonsOn());
        Run("frames 1");
        Assert.Null(Engine.Find("IAPConnect(Clone)"));
        Assert.Equal("Unable \n to make purchase. \n Please try again.", Text("IAPError(Clone)/_text"));
        Assert.True(ShopButtonsOn());
        Assert.Equal(0, Storage.GetMoneyBalance());
        Run("key Escape");
        Assert.Null(Engine.Find("IAPError(Clone)"));
    }

    [Fact]
    public void WithoutConnectionNothingIsAsked()
    {
        StartAtMenu(SystemLanguage.Russian);
        // With the network off, both buying and restoring stop at the no-connection dialog.
        Run("net off", "call IAPManager BuyMyItem com.dorverel.zcmc.noads");
        Assert.Equal("Нет подключения \n к интернету. \n Попробуйте позднее.", Text("IAPNoconnect(Clone)/_text"));
        Run("call IAPManager RestoreMyPurchase");
        Assert.NotNull(Engine.Find("IAPNoconnect(Clone)"));
        Assert.Null(Engine.Find("IAPRestore(Clone)"));
    }

    [Fact]
    public void PaidPurchaseIsGrantedAndReportedWithItsReceipt()
    {
        StartAtMenu();
        // PayNextPurchase lets the next buy succeed. The log must then hold a transaction event
        // with the receipt and a signature that is not empty.
        StoreStandIn.PayNextPurchase();
        Run("call Canvas LoadShop 3", "call IAPManager BuyMyItem com.dorverel.zcmc.1000coins", "wait 0.6");
        Assert.Equal(1000, Storage.GetMoneyBalance());
        Assert.Null(Engine.Find("IAPConnect(Clone)"));
        Assert.True(ShopButtonsOn());
        var report = log.ToString();
        Assert.Contains("DDNA: event transaction {transactionName: com.dorverel.zcmc.1000coins", report);
        Assert.Contains("transactionReceipt: {\"orderId\":\"order.1\",\"productId\":\"com.dorverel.zcmc.1000coins\"", report);
        Assert.DoesNotContain("transactionReceiptSignature: ,", report);
    }

    [Fact]
    public void RestoreBringsBackWhatTheStoreOwns()
    {
        StartAtMenu();
        StoreStandIn.PayNextPurchase();
        Run("call Canvas LoadShop 4", "call IAPManager BuyMyItem com.dorverel.zcmc.noads", "wait 0.6");
        Assert.Equal("Ads removed", BonusShop.current.GetName(4));
        // Deleting the pref removes local ownership, so the restore has to return it one frame
        // later without logging a second transaction.
        PlayerPrefs.DeleteKey("item.com.dorverel.zcmc.noads");

        Run("call IAPManager RestoreMyPurchase");
        Assert.Equal("Connecting to \nGoogle Play.\n Please wait.", Text("IAPRestore(Clone)/_text"));
        Assert.False(Storage.IfItemPurchased("com.dorverel.zcmc.noads"));
        Run("frames 1");
        Assert.True(Storage.IfItemPurchased("com.dorverel.zcmc.noads"));
        Assert.True(BonusShop.current.GetIfPurchased(4));
        Assert.Null(Engine.Find("IAPRestore(Clone)"));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(log.ToString(), "DDNA: event transaction"));
    }
}
