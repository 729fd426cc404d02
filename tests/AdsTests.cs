/*
 * Drives the game through command strings and checks the ad flows. A rewarded video watched with
 * the network off pays 30 coins only after Escape closes its thanks dialog, and afterwards no
 * video is available. With the network back on, the next show opens no dialog but brings
 * availability back. Banner and interstitial show flags follow their calls.
 */
using Heyzap;
using UnityEngine;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void RewardedVideoPaysThirtyCoinsWhenItsDialogClosesAndNeedsTheNetForTheNext()
    {
        StartAtMenu();
        Run("net off", "call 0Video(Clone) Push");
        Assert.Null(Engine.Find("0Video(Clone)"));
        Assert.Equal("Thanks for watching! \n You’ve been \n rewarded 30 coins!", Text("RewardedVideo(Clone)/_text"));
        Assert.Equal(0, Storage.GetMoneyBalance());
        Run("key Escape");
        Assert.Equal(30, Storage.GetMoneyBalance());
        Assert.Null(Engine.Find("RewardedVideo(Clone)"));
        Assert.Contains("DDNA: event videoRewardAwarded {itemName: Coins, rewardName: COINS, rewardedCoinsAmount: 30, thumbUserDaysInGame: 1", log.ToString());
        // Closing the dialog gives the UI selection back to the game-over Play button.
        Assert.Same(Engine.Find("GameOver/Play"), GuiManager.current.GetEventSystem().currentSelectedGameObject);
        Assert.False(AdsManager.current.EventRewardedVideoAvalible());
        Run("net on", "call AdsManager RewardedVideoShow Gift");
        Assert.Null(Engine.Find("RewardedVideo(Clone)"));
        Assert.True(AdsManager.current.EventRewardedVideoAvalible());
    }

    [Fact]
    public void BannerAndInterstitialShow()
    {
        StartAtMenu();
        Run("call HeyzapManager HZShowBanner");
        Assert.True(HZBannerAd.IsShown);
        Run("call HeyzapManager HZBannerHide");
        Assert.False(HZBannerAd.IsShown);
        Run("call HeyzapManager HZInterstitialAdShow");
        Assert.True(HZInterstitialAd.IsShown);
    }
}
