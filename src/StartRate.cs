/*
 * Decides after how many game overs the rating window appears, using a threshold list from
 * GlobalVariable indexed by a saved marker. CheckRateTimer counts game overs and loads the window
 * once the current threshold is reached. SaveRateTime resets the count, moves the marker to the
 * next threshold, stopping at the last one, and removes the window. The count, marker and rated
 * flag are kept in PlayerPrefs, and counting stops once the app is rated.
 */
using UnityEngine;

public class StartRate : MonoBehaviour
{
	public static StartRate current;
	public GameObject rateUs;
	public Transform content;
	int[] rateUsGameoverCounts;
	int rateUsGameoverCountsMarker = 0;
	int currentGameoverCounts = 0;
	int appIsRated;
	
	void Awake()
	{
		current = this;
	}

	void Start()
	{
		rateUsGameoverCounts = GlobalVariable.RateUsGameoverCounts;
		
		if (PlayerPrefs.HasKey("currentGameoverCounts"))
		{
			currentGameoverCounts = PlayerPrefs.GetInt("currentGameoverCounts");
		}
		else
		{
			currentGameoverCounts = 0;
		}
		
		if (PlayerPrefs.HasKey("rateUsGameoverCountsMarker"))
		{
			rateUsGameoverCountsMarker = PlayerPrefs.GetInt("rateUsGameoverCountsMarker");
		}
		else
		{
			rateUsGameoverCountsMarker = 0;
		}
		
		if (PlayerPrefs.HasKey("appIsRated"))
		{
			appIsRated = PlayerPrefs.GetInt("appIsRated");
		}
		else
		{
			appIsRated = 0;
		}
	}

	public void SaveRateTime(int state)
	{
		if (state != 0)
		{
			appIsRated = 1;
			PlayerPrefs.SetInt("appIsRated", appIsRated);
			PlayerPrefs.Save();
		}
		
		currentGameoverCounts = 0;

		// With thresholds {3, 5, 10}, the marker goes 0 → 1 → 2 and then stays at 2, so later
		// prompts come every 10 game overs.
		if (rateUsGameoverCountsMarker < (rateUsGameoverCounts.GetLength(0) - 1))
		{
			rateUsGameoverCountsMarker++;
			PlayerPrefs.SetInt("rateUsGameoverCountsMarker", rateUsGameoverCountsMarker);
		}
		
		PlayerPrefs.SetInt("currentGameoverCounts", currentGameoverCounts);
		PlayerPrefs.Save();

		if (rateUs != null)
		{
			Destroy(rateUs);
			rateUs = null;
			Resources.UnloadAsset(rateUs);
		}
	}
    
	public void CheckRateTimer()
	{
		if (appIsRated != 0)
		{
			return;
		}
		
		currentGameoverCounts++;
		
		// When the threshold is reached, the count is not saved here; SaveRateTime resets it to 0
		// once the window closes.
		if (currentGameoverCounts >= rateUsGameoverCounts[rateUsGameoverCountsMarker])
		{
			rateUs = (GameObject) Instantiate(Resources.Load("windows/RateUS"));
			rateUs.transform.SetParent(content, false);
		}
		else
		{
			PlayerPrefs.SetInt("currentGameoverCounts", currentGameoverCounts);
			PlayerPrefs.Save();
		}
	}
}
