/*
 * Checks that the start language sets the font, localized art and texts, including character and
 * bonus shop names. The device language is used unless LanguageManager's forceLanguage list
 * overrides it. Languages without their own set fall back to English.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LanguageTests : GameTest
{
    [Fact]
    public void DeviceLanguagePicksFontLabelArtAndTexts()
    {
        Start(SystemLanguage.Russian);
        Assert.Equal("Загрузка...", Text("Intro/LoadingText"));
        Run("tap", "frames 2");
        Assert.Equal("RusDoich", LanguageManager.current.mainFont.name);
        Assert.Equal("level_RU", Get<Image>("GameCanvas/LevelImage").sprite.name);
        Assert.Equal("remove_ads_RU", LanguageManager.current.noAds[0].name);
        Assert.Equal("Бесплатный подарок", Text("2FreeGift(Clone)/_text"));
        Assert.Equal("RusDoich", Get<Text>("2FreeGift(Clone)/_text").font.name);
        Assert.Equal("Бабушка", Characters.current.GetCharName(3));
        Assert.Equal("Монеты x2", BonusShop.current.GetName(3));
    }

    [Fact]
    public void ForcedLanguageWinsOverTheDevice()
    {
        // The scene is built by hand instead of through Start, so that the forced list is on
        // LanguageManager before the scene loads.
        Engine.Reset();
        Application.systemLanguage = SystemLanguage.English;
        SceneBuilder.Build();
        Get<LanguageManager>("LanguageManager").forceLanguage = new[]
        {
            new SysLanguage { force = true, sysLanguage = "Russian" },
            new SysLanguage { force = true, sysLanguage = "Japanese" },
        };
        Engine.LoadScene();
        Run("frames 1", "tap", "frames 2");
        // With two forced entries, Japanese, the later one, is the one that takes effect.
        Assert.Equal("KOZGOPRO-BOLD", LanguageManager.current.mainFont.name);
        Assert.Equal("フリーギフト", Text("2FreeGift(Clone)/_text"));
        Assert.Equal("logo_JP", LanguageManager.current.mainLogo.name);
    }

    [Fact]
    public void UnlistedLanguageFallsBackToEnglish()
    {
        StartAtMenu(SystemLanguage.ChineseSimplified);
        Assert.Equal("Eng", LanguageManager.current.mainFont.name);
        Assert.Equal("Free gift", Text("2FreeGift(Clone)/_text"));
        // Unlike the font and card text, this bonus shop name is expected in Chinese, not English.
        Assert.Equal("金币 x2", BonusShop.current.GetName(3));
    }
}
