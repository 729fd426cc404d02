/*
 * Checks the rate dialog that CheckRateTimer opens once the saved game-over count reaches a
 * threshold; each call adds one to that count. Two Yes answers open the store page and mark the
 * app rated. No then Yes opens a mail link and sets a marker instead.
 */
using UnityEngine;
using Xunit;

public class RateTests : GameTest
{
    static void GameOversBefore(int count)
    {
        PlayerPrefs.SetInt("currentGameoverCounts", count);
        PlayerPrefs.Save();
    }

    [Fact]
    public void HundredthGameOverAsksAndTwoYesesOpenTheStorePage()
    {
        GameOversBefore(98);
        StartAtMenu();
        // From 98, the first call reaches 99 and shows nothing; the second reaches 100 and opens
        // the dialog.
        Run("call StartRate CheckRateTimer");
        Assert.Null(Engine.Find("RateUS(Clone)"));
        Run("call StartRate CheckRateTimer");
        Assert.Equal("Enjoying \n the Game?", Text("RateUS(Clone)/_text"));
        Run("call RateUS(Clone) PressYes");
        Assert.Equal("Please rate us!", Text("RateUS(Clone)/_text"));
        Run("call RateUS(Clone) PressYes");
        Assert.Null(Engine.Find("RateUS(Clone)"));
        Assert.Contains("Application.OpenURL " + GlobalVariable.rateURL, log.ToString());
        Assert.Contains("DDNA: upload", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("appIsRated"));
    }

    [Fact]
    public void NoThenYesSendsFeedbackAndWaitsForTheNextThreshold()
    {
        GameOversBefore(99);
        StartAtMenu(SystemLanguage.Russian);
        Run("call StartRate CheckRateTimer", "call RateUS(Clone) PressNo");
        Assert.Equal("Напишите нам \n что не так \n и мы поправим.", Text("RateUS(Clone)/_text"));
        Run("call RateUS(Clone) PressYes");
        Assert.Contains("Application.OpenURL mailto:support@ixrizo.example?subject=Zombies%20Chasing%20My%20Cat", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("rateUsGameoverCountsMarker"));
        Assert.Equal(0, PlayerPrefs.GetInt("appIsRated"));
        // The count was reset when the dialog was answered, so this call only brings it to 1 and
        // shows no dialog.
        Run("call StartRate CheckRateTimer");
        Assert.Null(Engine.Find("RateUS(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("currentGameoverCounts"));
    }
}
