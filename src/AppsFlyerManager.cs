/*
 * didReceiveConversionData parses the conversion JSON with MiniJSON, copies selected keys into one
 * AppsFlyerAttr and then sets appsFlyerAttrLoaded. GetAppsFlyerAttr returns that same object, so a
 * caller holding it sees later reports too.
 */
using System;
using System.Collections.Generic;
using MiniJSON;
using UnityEngine;

/// <summary>
/// Receives the install attribution from the attribution SDK and keeps it for the analytics event.
/// </summary>
public class AppsFlyerManager : MonoBehaviour
{
    public static AppsFlyerManager current;
    public bool appsFlyerAttrLoaded;

    AppsFlyerAttr attr = new AppsFlyerAttr();

    void Awake()
    {
        current = this;
    }

    public AppsFlyerAttr GetAppsFlyerAttr()
    {
        return attr;
    }

    /// <summary>
    /// Called by the attribution SDK with its conversion data as JSON.
    /// </summary>
    public void didReceiveConversionData(string conversionData)
    {
        // A result that isn't a JSON object becomes an empty dictionary, so every field is cleared
        // to empty while afAttrAll still keeps the raw text.
        var data = Json.Deserialize(conversionData) as Dictionary<string, object> ?? new Dictionary<string, object>();
        attr.afAttrAll = conversionData;
        attr.af_acquisitionChannel = Value(data, "af_channel");
        attr.af_media_source = Value(data, "media_source");
        attr.af_status = Value(data, "af_status");
        attr.af_campaign = Value(data, "campaign");
        attr.afAttrIsFacebook = Value(data, "is_fb");
        attr.afAttrAdgroupName = Value(data, "adgroup");
        attr.afAttrAdgroupID = Value(data, "adgroup_id");
        attr.afAttrCampaignID = Value(data, "campaign_id");
        attr.afAttrAdsetName = Value(data, "adset");
        attr.afAttrAdsetID = Value(data, "adset_id");
        attr.afAttrAdID = Value(data, "ad_id");
        appsFlyerAttrLoaded = true;
    }

    static string Value(Dictionary<string, object> data, string key)
    {
        object value;
        // A missing key or a null value gives an empty string; numbers and booleans become their
        // text through Convert.ToString.
        return data.TryGetValue(key, out value) ? Convert.ToString(value) ?? string.Empty : string.Empty;
    }
}
