/// <summary>
/// The install attribution as the attribution SDK reported it; afAttrAll keeps the whole report.
/// </summary>
public class AppsFlyerAttr
{
    public string afAttrAll = string.Empty;
    public string af_acquisitionChannel = string.Empty;
    public string af_media_source = string.Empty;
    public string af_status = string.Empty;
    public string af_campaign = string.Empty;
    public string afAttrIsFacebook = string.Empty;
    public string afAttrAdgroupName = string.Empty;
    public string afAttrAdgroupID = string.Empty;
    public string afAttrCampaignID = string.Empty;
    public string afAttrAdsetName = string.Empty;
    public string afAttrAdsetID = string.Empty;
    public string afAttrAdID = string.Empty;
}
