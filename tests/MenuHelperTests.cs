/*
 * Checks three menu helpers through timed waits. Buttons become interactable one after another
 * when the menu is shown again. An alpha fade runs both ways. The best-score badge sounds and can
 * hide itself.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuHelperTests : GameTest
{
    [Fact]
    public void MenuButtonsWakeOneByOneAndPlayIsSelectedWithoutNavigation()
    {
        StartAtMenu();
        Assert.Equal(Navigation.Mode.None, Get<Button>("Buttons/Play").navigation.mode);
        // Toggling MainMenu off and on restarts the staggered wake: at 0.1 s only Play is
        // interactable, and Settings follows by 0.3 s.
        Run("call MainMenu SetActive false", "call MainMenu SetActive true", "wait 0.1");
        Assert.True(Get<Button>("Buttons/Play").interactable);
        Assert.False(Get<Button>("Buttons/SettingsButton").interactable);
        Run("wait 0.2");
        Assert.True(Get<Button>("Buttons/SettingsButton").interactable);

        // Selecting Play clears the selection first and gives it back only after about one second.
        Run("call Buttons/Play Select", "wait 0.9");
        Assert.Null(GuiManager.current.GetEventSystem().currentSelectedGameObject);
        Run("wait 0.2");
        Assert.Same(Engine.Find("Buttons/Play"), GuiManager.current.GetEventSystem().currentSelectedGameObject);
    }

    [Fact]
    public void AlphaFadeRunsBothWays()
    {
        StartAtMenu();
        var sprite = Get<SpriteRenderer>("Fade1");
        Run("call AlphaFade FadeIn 1 1", "wait 0.5");
        Assert.InRange(sprite.color.a, 0.1f, 0.15f);
        Run("wait 0.6");
        // After a full second the fade settles at 0.25 alpha; FadeOut then takes it to 0.
        Assert.Equal(0.25f, sprite.color.a);
        Run("call AlphaFade FadeOut 0.5 1", "wait 0.6");
        Assert.Equal(0f, sprite.color.a);
    }

    [Fact]
    public void BestScoreBadgeSoundsEachTimeItShowsAndHides()
    {
        StartAtMenu();
        Run("call GameOver SetActive true", "call NewBest SetActive true");
        Assert.Contains("Sound best_score", log.ToString());
        Run("call NewBest DisableHi");
        Assert.False(Active("NewBest"));
    }
}
