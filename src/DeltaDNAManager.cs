/*
 * Keeps one persistent analytics object that starts the deltaDNA SDK, records a gameStarted event
 * with the Android advertising id, and then asks the onGameStart engagement for four tuning
 * values: checkpointFrequency, adsFrequency, adsCooldown and bannerAdsFlag. Those values live in
 * public statics. Start loads them from PlayerPrefs with defaults, and they are overwritten and
 * saved when the engagement returns different ones, so the last server values survive restarts. A
 * one-second poll waits for AppsFlyer attribution and sends it once. The other static methods each
 * build one named GameEvent from game state such as GameManager.current's level and pass it to
 * DDNA.Instance.RecordEvent.
 */
using UnityEngine;
using UnityEngine.Purchasing;
using System;
using System.Collections.Generic;
using DeltaDNA;

public class DeltaDNAManager : MonoBehaviour
{
    public static DeltaDNAManager current = null;    

    /// <summary>
    /// Tuning values read by the rest of the game; Start fills them from PlayerPrefs and the
    /// onGameStart engagement may replace them.
    /// </summary>
    public static int checkpointFrequency;
    public static int adsFrequency;
    public static int adsCooldown;
    public static string bannerAdsFlag;
    
    /// <summary>
    /// Guards EngageOnGameStart and RecordAdsFrequency; it turns true in StartEvents only after
    /// gameStarted has been recorded.
    /// </summary>
    bool IsDDNAInitalized = false;
    /// <summary>
    /// Never reassigned in this class, so gameStarted reports "Empty" for it.
    /// </summary>
    string androidRegistrationID = "Empty";
    string thumbAdvID = "Empty";

    void Awake()
    {
        // The first instance becomes current and survives scene loads; any later copy destroys its
        // own GameObject, so only one SDK start and one engagement request happen.
        if (current == null)
        {
            current = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }
    }
    // Use this for initialization
    void Start()
    {      
        // Cached server values from an earlier session take priority over the defaults below
        // (checkpoint 2, banners DISABLED, ads frequency 0, cooldown 60), so the game uses the
        // last known settings before the engagement replies.
        if (PlayerPrefs.HasKey("checkpointFrequency"))
        {
            checkpointFrequency = PlayerPrefs.GetInt("checkpointFrequency");
        }
        else
        {
            checkpointFrequency = 2;
        }

        if (PlayerPrefs.HasKey("bannerAdsFlag"))
        {
            bannerAdsFlag = PlayerPrefs.GetString("bannerAdsFlag");
        }
        else
        {
            bannerAdsFlag = "DISABLED";
        }

        if (PlayerPrefs.HasKey("adsFrequency"))
        {
            adsFrequency = PlayerPrefs.GetInt("adsFrequency");
        }
        else
        {
            adsFrequency = 0;
        }

        if (PlayerPrefs.HasKey("adsCooldown"))
        {
            adsCooldown = PlayerPrefs.GetInt("adsCooldown");
        }
        else
        {
            adsCooldown = 60;
        }

        DDNA.Instance.ClientVersion = GlobalVariable.ClientVersion;
        // The SDK's automatic gameStarted is turned off; StartEvents records its own gameStarted
        // with extra parameters instead.
        DDNA.Instance.Settings.OnInitSendGameStartedEvent = false;
        DDNA.Instance.StartSDK("YOUR_DELTADNA_ENVIRONMENT_KEY", "https://collectYOUR_ENVIRONMENT_ID.deltadna.net/collect/api", "https://engageYOUR_ENVIRONMENT_ID.deltadna.net");

        // Runs right after StartSDK, so the events it records come after the SDK has been started.
        StartEvents();
    }
    
    public void SetDNANotifications()
    {
    }

    void StartEvents()
    {
        // Gets the running Unity activity through JNI; the advertising-id lookup below takes it as
        // its context argument.
        AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        
        // Without the ad-id service, or without an id, thumbAdvID stays "Empty".
        try
        {
            AndroidJavaClass AdvertisingIdClientClass = new AndroidJavaClass("com.google.android.gms.ads.identifier.AdvertisingIdClient");
            AndroidJavaObject advertisingInfoClass = AdvertisingIdClientClass.CallStatic<AndroidJavaObject>("getAdvertisingIdInfo", currentActivity);
            thumbAdvID = advertisingInfoClass?.Call<string>("getId") ?? thumbAdvID;
        }
        catch (Exception)
        {
        }
        
        // Characters.current must exist by now, since its unlocked-character count is read here.
        GameEvent e = new GameEvent("gameStarted")
        .AddParam("totalUnlockedCharacters", Characters.current.GetTotalUnlockedCharacters())
        .AddParam("clientVersion", GlobalVariable.ClientVersion)
        .AddParam("androidRegistrationID", androidRegistrationID)
        .AddParam("thumbAdvID", thumbAdvID);
        
        DDNA.Instance.RecordEvent(e);

        // Set before EngageOnGameStart, whose guard would otherwise return without asking for
        // remote values.
        IsDDNAInitalized = true;        
        
        EngageOnGameStart();        

        // Polls once a second, starting after one second, until AppsFlyer attribution is ready.
        InvokeRepeating("GetAppsFlyerAtrr", 1f, 1f);
    }

    /// <summary>
    /// CancelInvoke stops this repeating poll along with any other pending Invoke on this
    /// component. Without an AppsFlyerManager the poll just ends and no attribution event is sent;
    /// otherwise it keeps waiting until appsFlyerAttrLoaded is true and then sends the attribution
    /// once.
    /// </summary>
    void GetAppsFlyerAtrr()//for DDNA
    {
        if (AppsFlyerManager.current == null)
        {
            CancelInvoke();
            return;
        }

        if (AppsFlyerManager.current.appsFlyerAttrLoaded)
        {
            CancelInvoke();
            appsFlyerAttribution();
        }
    }    
    
    /// <summary>
    /// Static event helpers like this one read GameManager.current, so that instance must exist
    /// when they are called.
    /// </summary>
    public static void freeCoinsAwarded(int amount, int balance, string nm)
    {
        GameEvent e = new GameEvent("freeCoinsAwarded")
        .AddParam("rewardedCoinsAmount", amount)
        .AddParam("giftName", nm)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel())
        .AddParam("coinsBalance", balance);

        DDNA.Instance.RecordEvent(e);
    }

    public static void levelUp(string level, int balance)
    {
        // levelUpName and userLevel both come from GameManager's current level, once as a string
        // and once as a number.
        GameEvent e = new GameEvent("levelUp")
        .AddParam("levelUpName", GameManager.current.GetCurrentLevel().ToString())
        .AddParam("thumbUserDaysInGame", DayInGame.FullDayInGame)
        .AddParam("coinsBalance", balance)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel())
        .AddParam("clientVersion", GlobalVariable.ClientVersion);
        
        DDNA.Instance.RecordEvent(e);
    }

    public static void missionStarted()
    {
        int level = GameManager.current.GetCurrentLevel();
        GameEvent e = new GameEvent("missionStarted")
        .AddParam("missionName", "Level " + level.ToString()) 
        .AddParam("isTutorial", false)
        .AddParam("userLevel", level);

        DDNA.Instance.RecordEvent(e);
    }

    public static void missionFailed()
    {
        int level = GameManager.current.GetCurrentLevel();
        GameEvent e = new GameEvent("missionFailed")
        .AddParam("missionName", "Level " + level.ToString()) 
        .AddParam("isTutorial", false)
        .AddParam("userLevel", level);

        DDNA.Instance.RecordEvent(e);
    }

    public static void missionCompleted()
    {
        // Reports the level before the current one; for example, a current level of 5 is sent as
        // missionName "Level 4" with userLevel 4.
        int level = GameManager.current.GetCurrentLevel() - 1;
        GameEvent e = new GameEvent("missionCompleted")
        .AddParam("missionName", "Level " + level.ToString())
        .AddParam("isTutorial", false)
        .AddParam("userLevel", level);

        DDNA.Instance.RecordEvent(e);
    }
    
    public static void notificationOpened()
    {
       // Records an event that carries only its name and no parameters.
       DDNA.Instance.RecordEvent("notificationOpened");
    }
    
    public static void rateUs(int balance)
    {
        GameEvent e = new GameEvent("rateUs")
        .AddParam("goldBalance", balance)
        .AddParam("jewelsBalance", 0)
        .AddParam("rewardName", "COINS")
        .AddParam("rewardedGoldAmount", 0)
        .AddParam("rewardedJewelsAmount", 0)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel())
        .AddParam("woodBalance", 0);
        
        DDNA.Instance.RecordEvent(e);
        // Sends the rateUs event right away instead of waiting for the SDK's next upload.
        DDNA.Instance.Upload();
    }
    
    public static void setCheckpoint(string level, int balance, string itemNm)
    {
        // Same fields as levelUp plus the item name.
        GameEvent e = new GameEvent("setCheckpoint")
        .AddParam("levelUpName", GameManager.current.GetCurrentLevel().ToString())
        .AddParam("thumbUserDaysInGame", DayInGame.FullDayInGame)
        .AddParam("coinsBalance", balance)        
        .AddParam("itemName", itemNm)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel())
        .AddParam("clientVersion", GlobalVariable.ClientVersion);
        
        DDNA.Instance.RecordEvent(e);
    }

    public static void skipLevel(int level, int balance)
    {
        GameEvent e = new GameEvent("skipLevel")
        .AddParam("levelUpName", level.ToString())
        .AddParam("userLevel", level)
        .AddParam("thumbUserDaysInGame", DayInGame.FullDayInGame)
        .AddParam("clientVersion", GlobalVariable.ClientVersion)
        .AddParam("coinsBalance", balance);
        
        DDNA.Instance.RecordEvent(e);
    }
    
    /// <summary>
    /// The receipt is JSON whose Payload field is itself a JSON string holding json and signature
    /// entries. Each layer is parsed in its own try, so a failure is logged and the event is still
    /// recorded with whatever could be read.
    /// </summary>
    public static void transaction(PurchaseEventArgs args, string server)
    {
        // A purchase without a receipt produces no event.
        if (args.purchasedProduct.receipt == null)
        {
            return;
        }

        string transactionReceipt = string.Empty;
        string  transactionReceiptSignature = string.Empty;
        
        var payload = new Dictionary<string, object>();
        var deserialized = new Dictionary<string, object>();
        
        try
        {
            deserialized = MiniJSON.Json.Deserialize(args.purchasedProduct.receipt) as Dictionary<string, object>;
        }
        catch
        {
            Debug.Log("Bad JSON receipt");
        }

        try
        {
            // If the receipt failed to parse, deserialized is either still empty or null. The
            // lookup then throws, and payload stays the empty dictionary.
            payload = MiniJSON.Json.Deserialize(deserialized["Payload"] as string) as Dictionary<string, object>;
        }
        catch
        {
            Debug.Log("Bad JSON payload");
        }

        try
        {
            // A missing key or a null payload throws. The receipt is then replaced by the error
            // text below, and the signature keeps its empty value.
            transactionReceipt = payload["json"] as string;
            transactionReceiptSignature = payload["signature"] as string;
        }
        catch
        {
            transactionReceipt = "Bad JSON transactionReceipt";
            Debug.Log(transactionReceipt);
        }

        // productsReceived lists one unit of the bought product. productsSpent carries the store's
        // local price, converted by Product.ConvertCurrency for that ISO currency code.
        GameEvent e = new GameEvent("transaction")
        .AddParam("transactionName", args.purchasedProduct.definition.id)
        .AddParam("transactionType", "PURCHASE")
        .AddParam("transactionServer", server)
        .AddParam("transactionReceipt", transactionReceipt)
        .AddParam("transactionReceiptSignature", transactionReceiptSignature)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel()) 
        .AddParam("productsReceived", new Product().AddItem(args.purchasedProduct.definition.id, 
                                                            args.purchasedProduct.metadata.localizedTitle, 1))
        .AddParam("productsSpent", new Product().SetRealCurrency(args.purchasedProduct.metadata.isoCurrencyCode, 
                                                                 Product.ConvertCurrency(args.purchasedProduct.metadata.isoCurrencyCode, 
                                                                                         args.purchasedProduct.metadata.localizedPrice)));
        
        DDNA.Instance.RecordEvent(e);
    }
    
    public static void videoRewardAwarded(string itmname, string rwname, int coinsamount, int day,int balance, int ul)
    {
        GameEvent e = new GameEvent("videoRewardAwarded")
        .AddParam("itemName", itmname)
        .AddParam("rewardName", rwname)
        .AddParam("rewardedCoinsAmount", coinsamount)
        .AddParam("thumbUserDaysInGame", day)
        .AddParam("userLevel",ul)
        .AddParam("userLevel",GameManager.current.GetCurrentLevel())
        .AddParam("coinsBalance", balance);
        
        DDNA.Instance.RecordEvent(e);
    }
    
    public static void winPrize(string itmname, int total)
    {
        // Only an empty string is replaced; a null itmname passes through unchanged.
        if (itmname == string.Empty)
        {
            itmname = "x2coins";
        }

        GameEvent e = new GameEvent("winPrize")
        .AddParam("itemName", itmname)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel())
        .AddParam("totalUnlockedCharacters", total);
        
        DDNA.Instance.RecordEvent(e);
    }

    public static void share()
    {
        GameEvent e = new GameEvent("share")
        .AddParam("thumbUserDaysInGame", DayInGame.FullDayInGame)
        .AddParam("userLevel", GameManager.current.GetCurrentLevel());
        
        DDNA.Instance.RecordEvent(e);
    }
    
    /// <summary>
    /// Reads AppsFlyerManager.current, so that manager must be present; GetAppsFlyerAtrr calls this
    /// only once attribution is loaded.
    /// </summary>
    public static void appsFlyerAttribution()
    {
        AppsFlyerAttr attr = AppsFlyerManager.current.GetAppsFlyerAttr();
        GameEvent e = new GameEvent("appsFlyerAttribution")
        .AddParam("afAttrAll", attr.afAttrAll)
        .AddParam("acquisitionChannel", attr.af_acquisitionChannel)
        .AddParam("afAttrMediaSource", attr.af_media_source)
        .AddParam("afAttrStatus", attr.af_status)
        .AddParam("afAttrCampaign", attr.af_campaign)
        .AddParam("afAttrIsFacebook", attr.afAttrIsFacebook)     
        .AddParam("afAttrAdgroupName", attr.afAttrAdgroupName)     
        .AddParam("afAttrAdgroupID", attr.afAttrAdgroupID)     
        .AddParam("afAttrCampaignID", attr.afAttrCampaignID)     
        .AddParam("afAttrAdsetName", attr.afAttrAdsetName)     
        .AddParam("afAttrAdsetID", attr.afAttrAdsetID)     
        .AddParam("afAttrAdID", attr.afAttrAdID);
        
        DDNA.Instance.RecordEvent(e);
    }
    
    /// <summary>
    /// Asks the onGameStart engagement for remote parameters; the callback below handles the reply.
    /// </summary>
    void EngageOnGameStart()
    {
        if (!IsDDNAInitalized)
        {
            return;
        }

        Engagement e = new Engagement("onGameStart");
        
        DDNA.Instance.RequestEngagement(e, (response) =>
        {
            bool valuesWasChanged = false;
            
            // A null response, or one without parameters, leaves every value as Start loaded it
            // and only logs the current values.
            if (response != null && response.ContainsKey("parameters"))
            {
                // Each key is optional. A value is applied and written to PlayerPrefs only when
                // its key is present and the value differs from the current one; for example, a
                // server adsCooldown of 60 against a stored 60 changes nothing.
                var parameters = (Dictionary<string, object>)response["parameters"];
                
                if (parameters.ContainsKey("checkpointFrequency"))
                {
                    // Convert.ToInt32 accepts whatever numeric type the parsed response holds for
                    // this key.
                    int cf = Convert.ToInt32(parameters["checkpointFrequency"]);
                    Debug.Log("Accepted checkpointFrequency from server " + cf);
                    
                    if (checkpointFrequency != cf)
                    {
                        checkpointFrequency = cf;                        
                        valuesWasChanged = true;
                        Debug.Log("checkpointFrequency " +  checkpointFrequency);                        
                        PlayerPrefs.SetInt("checkpointFrequency", checkpointFrequency);
                    }                    
                }
                
                if (parameters.ContainsKey("adsFrequency"))
                {
                    int af = Convert.ToInt32(parameters["adsFrequency"]);
                    Debug.Log("Accepted adsFrequency from server " + af);

                    if (adsFrequency != af)
                    {
                        adsFrequency = af;                        
                        valuesWasChanged = true;
                        Debug.Log("adsFrequency " +  adsFrequency);                        
                        PlayerPrefs.SetInt("adsFrequency", adsFrequency);
                    }
                }

                if (parameters.ContainsKey("adsCooldown"))
                {
                    int ac = Convert.ToInt32(parameters["adsCooldown"]);
                    Debug.Log("Accepted adsCooldown from server " + ac);
                    
                    if (adsCooldown != ac)
                    {
                        adsCooldown = ac;                        
                        valuesWasChanged = true;
                        Debug.Log("adsCooldown " +  adsCooldown);                        
                        PlayerPrefs.SetInt("adsCooldown", adsCooldown);
                    }
                }
                
                if (parameters.ContainsKey("bannerAdsFlag"))
                {
                    string ba = Convert.ToString(parameters["bannerAdsFlag"]);
                    Debug.Log("bannerAdsFlag " + ba);

                    if (bannerAdsFlag != ba)
                    {
                        bannerAdsFlag = ba;
                        valuesWasChanged = true;
                        PlayerPrefs.SetString("bannerAdsFlag", bannerAdsFlag);
                    }
                }
                
                // PlayerPrefs are saved and adsFreqSet is recorded only when at least one value
                // changed, so an unchanged reply sends no extra event.
                if (valuesWasChanged)
                {
                    PlayerPrefs.Save();
                    RecordAdsFrequency();
                }
                
                // Logs the values now in effect, whether they came from the server, the cache or
                // the defaults.
                DebugStats();                
            }
            else
            {
                Debug.Log("no response ");
                DebugStats();                
            }
        });
    }
    
    void DebugStats()
    {
        string str = "checkpointFrequency " + checkpointFrequency 
            + "\n adsFrequency " + adsFrequency 
            + "\n adsCooldown " + adsCooldown 
            + "\n bannerAdsFlag " + bannerAdsFlag;
        
        Debug.Log("DeltaDNAManager::EngageOnGameStart \n" + str);
    }
    
    /// <summary>
    /// Sends the four current tuning values as one adsFreqSet event; it does nothing before
    /// StartEvents has finished.
    /// </summary>
    void RecordAdsFrequency()
    {
       if (!IsDDNAInitalized)
        {
            return;
        }

        GameEvent e = new GameEvent("adsFreqSet")
        .AddParam("bannerAdsFlag",bannerAdsFlag)
        .AddParam("adsFrequency",adsFrequency)
        .AddParam("adsCooldown",adsCooldown)
        .AddParam("checkpointFrequency", checkpointFrequency);
        
        DDNA.Instance.RecordEvent(e);
    }
    
    /// <summary>
    /// Pushes the events recorded so far to the collect service immediately.
    /// </summary>
    public static void DNAUpload()
    {
        DDNA.Instance.Upload();
        Debug.Log("DNAUpload");
    }
}
