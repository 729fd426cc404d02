using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void IntroOpensTheMainMenuWithItsOfferCards()
    {
        Start();
        Assert.Equal("Loading...", Text("Intro/LoadingText"));
        Run("wait 3", "frames 1");
        Assert.False(Active("Intro"));
        Assert.True(Active("MainMenu"));
        Assert.Equal("Free gift", Text("2FreeGift(Clone)/_text"));
    }
}
