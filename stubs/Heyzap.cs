// Stand-in for the Heyzap ad SDK, an ad service (not the service): a rewarded video fetched online
// is available until shown, and showing plays it through to the end; banners and interstitials keep
// a shown flag and write to the log.
using UnityEngine;

namespace Heyzap
{
    public class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options) => Debug.Log("Heyzap: started");

        public static void HideDebugLogs() { }

        public static void HideThirdPartyDebugLogs() { }

        public static void ShowMediationTestSuite() => Debug.Log("Heyzap: mediation test suite");
    }

    public class HZIncentivizedAd
    {
        public delegate void AdDisplayListener(string state, string tag);

        AdDisplayListener listener;
        bool available;

        static HZIncentivizedAd State => Engine.Service<HZIncentivizedAd>();

        public static void SetDisplayListener(AdDisplayListener listener) => State.listener = listener;

        /// <summary>A video is found only while the internet is reachable.</summary>
        public static void Fetch() => State.available |= Application.internetReachability != NetworkReachability.NotReachable;

        public static bool IsAvailable() => State.available;

        public static void Show()
        {
            if (!State.available) return;
            State.available = false;
            Debug.Log("Heyzap: rewarded video played");
            State.listener?.Invoke("incentivized_result_complete", "default");
        }
    }

    public class HZBannerShowOptions
    {
        public string Position;
    }

    public class HZBannerAd
    {
        public bool shown;

        public static bool IsShown => Engine.Service<HZBannerAd>().shown;

        public static void ShowWithOptions(HZBannerShowOptions options)
        {
            Engine.Service<HZBannerAd>().shown = true;
            Debug.Log("Heyzap: banner shown at " + options.Position);
        }

        public static void Hide()
        {
            Engine.Service<HZBannerAd>().shown = false;
            Debug.Log("Heyzap: banner hidden");
        }

        public static void Destroy()
        {
            Engine.Service<HZBannerAd>().shown = false;
            Debug.Log("Heyzap: banner destroyed");
        }
    }

    public class HZInterstitialAd
    {
        public bool shown;

        public static bool IsShown => Engine.Service<HZInterstitialAd>().shown;

        public static void Show()
        {
            Engine.Service<HZInterstitialAd>().shown = true;
            Debug.Log("Heyzap: interstitial shown");
        }
    }
}
