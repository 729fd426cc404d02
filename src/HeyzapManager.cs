/*
 * Keeps one persistent Heyzap ad object. Start initializes the SDK, registers a rewarded-video
 * listener, prefetches a rewarded ad and prepares bottom-banner options. The rest of the game
 * calls its wrappers to show or hide banners, interstitials and rewarded videos, and the listener
 * reports rewarded results back to AdsManager.current.
 */
using UnityEngine;
using Heyzap;

public class HeyzapManager : MonoBehaviour
{
    public static HeyzapManager current = null;
    HZBannerShowOptions showOptions;

    void Awake()
    {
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
        HeyzapAds.Start(GlobalVariable.HeyzapKey, HeyzapAds.FLAG_NO_OPTIONS);
        // Registered before the first Fetch so rewarded results reach AdsManager.
        HZIncentivizedAd.SetDisplayListener ( listener );
        HZIncentivizedAd.Fetch();

        HZSetBannerOptions();

        HeyzapAds.HideDebugLogs();
        HeyzapAds.HideThirdPartyDebugLogs();
    }
    
    public void StartTestSuit()
    {
        HeyzapAds.ShowMediationTestSuite();
    }

    public static void HZIncentivizedAdFetch()
    {
        HZIncentivizedAd.Fetch ();
    }

    public bool HZIncentivizedAdAvalible()
    {
        if (HZIncentivizedAd.IsAvailable ()) 
        {
            return true;
        }
        Debug.Log("My message: HZIncentivizedAd_NOT_Avalible");
        return false;
    }

    /// <summary>
    /// When no rewarded ad is loaded, this only starts a fetch and shows nothing, so the caller has
    /// to try again later.
    /// </summary>
    public void HZIncentivizedAdShow()
    {
        if (HZIncentivizedAd.IsAvailable ())
        {
            HZIncentivizedAd.Show();
        }
        else
        {
            HZIncentivizedAd.Fetch();
        }
    }

    public void HZSetBannerOptions()
    {
        showOptions = new HZBannerShowOptions();
        showOptions.Position = "bottom";
    }

    /// <summary>
    /// Uses the bottom-position options that HZSetBannerOptions builds during Start.
    /// </summary>
    public void HZShowBanner()
    {
        HZBannerAd.ShowWithOptions(showOptions);
    }

    public void HZBannerHide ()
    {
        HZBannerAd.Hide();
    }

    public void HZBannerDestroy()
    {
        HZBannerAd.Destroy();
    }

    public void HZInterstitialAdShow()
    {
        HZInterstitialAd.Show();    
    }
    
    /// <summary>
    /// An incomplete view and a failed ad both go to RewardedVideoFiledReward, and only
    /// incentivized_result_complete grants the reward. Any other state is ignored.
    /// </summary>
    HZIncentivizedAd.AdDisplayListener listener = delegate ( string adState, string adTag ) 
    {
        if (adState.Equals("incentivized_result_incomplete"))
        {
            Debug.Log("did not watch");
            AdsManager.current.RewardedVideoFiledReward();            
        }
        
        if (adState.Equals("incentivized_result_complete"))
        {
            Debug.Log("Give reward");
            AdsManager.current.RewardedVideoGiveReward();
        }

        if (adState.Equals ("failed"))
        {
            Debug.Log("Filed");
            AdsManager.current.RewardedVideoFiledReward();
        }
    };
}
