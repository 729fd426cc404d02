/*
 * Checks the analytics reports written to the log. At game start, engagement values are read from
 * a temporary file named by DDNA_ENGAGE_FILE and stored in PlayerPrefs. Attribution data passed to
 * the manager is reported after a one-second wait. A sample receipt's fields are logged at start.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class AnalyticsTests : GameTest
{
    [Fact]
    public void StartIsReportedAndEngagementValuesAreCached()
    {
        var engage = Path.GetTempFileName();
        File.WriteAllText(engage, "{\"onGameStart\": {\"parameters\": {\"adsFrequency\": 3, \"bannerAdsFlag\": \"ENABLED\"}}}");
        Environment.SetEnvironmentVariable("DDNA_ENGAGE_FILE", engage);
        Start();
        File.Delete(engage);
        Assert.Contains("DDNA: event gameStarted {totalUnlockedCharacters: 0, clientVersion: 1.0(162)", log.ToString());
        Assert.Contains("DDNA: event adsFreqSet {bannerAdsFlag: ENABLED, adsFrequency: 3, adsCooldown: 60, checkpointFrequency: 2}", log.ToString());
        Assert.Equal(3, PlayerPrefs.GetInt("adsFrequency"));

        // The engage file was deleted after the first start, so this second start has to produce 3
        // and ENABLED without it.
        Start();
        Assert.Equal(3, DeltaDNAManager.adsFrequency);
        Assert.Equal("ENABLED", DeltaDNAManager.bannerAdsFlag);
    }

    [Fact]
    public void AttributionIsReportedOnceItArrives()
    {
        StartAtMenu();
        Run("call AppsFlyerManager didReceiveConversionData {\"af_status\": \"Non-organic\", \"media_source\": \"ads net\", \"campaign\": \"spring\", \"is_fb\": false}", "wait 1");
        Assert.Contains("DDNA: event appsFlyerAttribution {afAttrAll: {\"af_status\": \"Non-organic\", \"media_source\": \"ads net\", \"campaign\": \"spring\", \"is_fb\": false}, acquisitionChannel: , afAttrMediaSource: ads net, afAttrStatus: Non-organic, afAttrCampaign: spring, afAttrIsFacebook: False", log.ToString());
    }

    [Fact]
    public void JsonTestLogsTheSampleReceipt()
    {
        Start();
        Assert.Contains("productId com.dorverel.zcmc.grandma", log.ToString());
        Assert.Contains("purchaseTime 1492259330097", log.ToString());
    }
}
