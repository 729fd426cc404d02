/*
 * Drives the scene through host commands and checks how the Escape key steps back. From the intro
 * it goes to the main menu, then to the exit dialog; from each pushed menu it goes back toward
 * Main. Each test starts from a fresh game through GameTest, so the menu stack and the back-button
 * state start over every time.
 */
using UnityEngine;
using Xunit;

public class BackKeyTests : GameTest
{
    [Fact]
    public void BackKeyLeavesTheIntroThenAsksToExitThenClosesTheDialog()
    {
        Start();
        // Only Start runs here, not StartAtMenu with its tap, so Escape itself must be what leaves
        // the intro.
        Run("key Escape");
        Assert.False(Active("Intro"));
        Assert.True(Active("MainMenu"));
        Run("key Escape");
        Assert.Equal("Will you let the zombies eat the cat?", Text("WExitGame(Clone)/_text"));
        Run("key Escape");
        Assert.Null(Engine.Find("WExitGame(Clone)"));
        // Closing the dialog must also take it off the back button's object list, which is
        // expected to end empty.
        Assert.Empty(AndroidBackButton.current.objList);
    }

    [Fact]
    public void ExitDialogQuitsOnYesAndSpeaksTheLanguage()
    {
        StartAtMenu(SystemLanguage.Japanese);
        Run("key Escape");
        Assert.Equal("ゾンビにあなたの猫を食べさせますか？", Text("WExitGame(Clone)/_text"));
        Run("call WExitGame(Clone) YesButton");
        Assert.Contains("Application.Quit", log.ToString());
    }

    [Fact]
    public void BackKeyActsForTheMenuOnTop()
    {
        StartAtMenu();
        Run("call Canvas LoadGift 0", "key Escape");
        Assert.False(Active("GiftScreen"));
        Assert.True(Active("MainMenu"));
        Assert.Equal(GameManager.GameMenu.Main, GameManager.current.GetCurrentGameMenu());

        Run("call Canvas LoadShop 2", "key Escape");
        Assert.False(Active("Shop"));
        Assert.True(Active("MainMenu"));

        // AdditionalWindow is pushed on the stack and shown by hand, so one Escape must both hide
        // it and pop the stack back to Main.
        Run("call GameManager AddLastGameMenu Additional", "call AdditionalWindow SetActive true", "key Escape");
        Assert.False(Active("AdditionalWindow"));
        Assert.Equal(GameManager.GameMenu.Main, GameManager.current.GetCurrentGameMenu());

        // With LevelComplete on top, Escape is expected to open no exit dialog.
        Run("call GameManager AddLastGameMenu LevelComplete", "key Escape");
        Assert.Null(Engine.Find("WExitGame(Clone)"));

        // With Run on top, Escape pauses rather than asking to exit, and time scale drops to zero.
        Run("call GameManager AddLastGameMenu Run", "key Escape");
        Assert.True(Active("PauseWindow"));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void BlockedBackKeyDoesNothing()
    {
        StartAtMenu();
        AndroidBackButton.blockControl = true;
        Run("key Escape");
        Assert.Null(Engine.Find("WExitGame(Clone)"));
    }

    [Fact]
    public void MenuStackNeverDropsMain()
    {
        StartAtMenu();
        var game = GameManager.current;
        game.AddLastGameMenu(GameManager.GameMenu.Shop);
        game.AddLastGameMenu(GameManager.GameMenu.PrizeMachine);
        Assert.Equal(GameManager.GameMenu.PrizeMachine, game.GetCurrentGameMenu());
        // Pops past Shop keep returning Main, and the current menu stays Main, so the bottom entry
        // is never removed by GetLastGameMenu.
        Assert.Equal(GameManager.GameMenu.Shop, game.GetLastGameMenu());
        Assert.Equal(GameManager.GameMenu.Main, game.GetLastGameMenu());
        Assert.Equal(GameManager.GameMenu.Main, game.GetLastGameMenu());
        Assert.Equal(GameManager.GameMenu.Main, game.GetCurrentGameMenu());
    }
}
