/*
 * Holds game-wide tuning values as statics, such as reward tables, costs and wait timers, along
 * with one persisted counter. That counter is an index into FreeGiftWaitTimer. It is loaded from
 * PlayerPrefs, advanced and saved each time a free gift is taken, and read back through
 * GetFreeGiftWaitTimer.
 */
using UnityEngine;

public class GlobalVariable  {

	public static int AddCoins = 0;
	public static string ClientVersion = "1.0(162)";
	public static string PackageName = "com.ixrizo.zombiescat";
	public static string HeyzapKey = "YOUR_HEYZAP_PUBLISHER_ID";
	public static string AndroidPublicKey = "YOUR_GOOGLE_PLAY_LICENSE_PUBLIC_KEY";
	public static int PrizeMachineCost = 100;
	public static int[] FreeGift = {20, 30, 40, 50, 60, 70, 80, 90, 100};
	public static int[] DialyRewardList = {0, 20, 30, 40, 50, 60, 70, 80, 80, 80};
	public static int[] FreeGiftWaitTimer = {0, 360, 360, 360};
	/// <summary>
	/// Starts at -1 until LoadGlobalVariable runs; at -1 the lookup in GetFreeGiftWaitTimer throws
	/// and falls back to the last entry.
	/// </summary>
	static int FreeGiftWaitTimerPos = -1;
	public static int RewardedVideoWaitTimer = 3;
	public static int DailyRewardWaitTimer = 1440;
	public static int DailyRewardResetTimer = 2880;
	public static int PlayerGiftWaitTimer = 5;
	public static int FreePlayerGamoverCount = 10;
	public static int FreePlayerRewardCoins = 250;

	public static int ContinuePayValue = 20;
	public static int SaveProgressPayValue = 20;
	public static int SkipLevelAndSavePayValue = 100;

	public static int EventRewardedVideoValue = 30;
	public static int[] RateUsGameoverCounts = {100, 300, 500};
	public static string mailSubject = "Zombies Chasing My Cat";
	public static string mailRecipient = "support@ixrizo.example";
	public static string rateURL = "https://play.google.com/store/apps/details?id=com.ixrizo.zombiescat";
	public static int RewardedVideoGamoverCountMax = 3;
	public static int InterstantialGamoverCountMax = 5;

	public static void LoadGlobalVariable () {
		if (PlayerPrefs.HasKey ("FreeGiftWaitTimerPos")) {
			FreeGiftWaitTimerPos = PlayerPrefs.GetInt ("FreeGiftWaitTimerPos");
		} else
			FreeGiftWaitTimerPos = 0;
	}
	public static void SaveGlobalVariable (string key) {
		switch (key) {
		case "FreeGift":
			// The index stops at the last slot, so with four entries it goes 0, 1, 2, 3 and then
			// stays; from slot 1 on the wait is 360.
			if (FreeGiftWaitTimerPos < FreeGiftWaitTimer.Length - 1) {
				FreeGiftWaitTimerPos++;
				PlayerPrefs.SetInt ("FreeGiftWaitTimerPos", FreeGiftWaitTimerPos);
			} else
				return;
			break;
		default:
			// An unrecognized key is only logged, and execution still reaches PlayerPrefs.Save
			// below.
			Debug.Log ("Wrong keyword");
			break;
		}
		PlayerPrefs.Save ();
	}
	public static int GetFreeGiftWaitTimer () {
		try {
			return FreeGiftWaitTimer [FreeGiftWaitTimerPos];
			} catch {
			// Any out-of-range index, including the unloaded -1, yields the final, longest wait.
			return FreeGiftWaitTimer [FreeGiftWaitTimer.Length - 1];
			}
	}
	}
