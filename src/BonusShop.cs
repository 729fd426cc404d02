/*
 * Keeps one persistent shop of bonus entries and fills in their localized texts, store prices and
 * purchase flags. It also tracks a timed bonus whose start time is saved in PlayerPrefs. Awake
 * restores that start time into slot 3. Start then localizes every entry, numbers them by index
 * and runs the expiry check on slot 3, so the stored value must parse as a long. SetPurchased
 * stamps the current time on entries without a purchase name, and CheckExpiredTime turns the stamp
 * into an hours-and-minutes text or clears the entry once its duration has passed. DestroyNoAds
 * trims the array to four entries; after that, AddPriceToObjects skips slot 4 through
 * noAdsDeleted, and RestoreAction skips it through its length check.
 */
using UnityEngine;

public class BonusShop : MonoBehaviour 
{
	public BonusObject[] bonus;
	/// <summary>
	/// Holds the first instance to wake; any later duplicate destroys its own GameObject.
	/// </summary>
	public static BonusShop current;
	
	string sysLanguage;
	/// <summary>
	/// False until AddPriceToObjects has run.
	/// </summary>
	bool priceSetted;
	/// <summary>
	/// Set once DestroyNoAds has cut the array, so the trim happens at most once and
	/// AddPriceToObjects stops touching slot 4.
	/// </summary>
	bool noAdsDeleted;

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
		
		if (PlayerPrefs.HasKey("gainX2BonusTime"))
		{
			// The stored value is DateTime.ToBinary output as text, as written by SetAddedDate.
			bonus[3].addedDate = PlayerPrefs.GetString("gainX2BonusTime");
		}
		else
		{
			// With no saved key, the binary form of DateTime.FromBinary(0) is stored so that
			// Convert.ToInt64 in CheckExpiredTime has a numeric string to parse.
			System.DateTime zeroDate = System.DateTime.FromBinary(0);
			bonus[3].addedDate = zeroDate.ToBinary().ToString();
		}
	}

	public void DestroyNoAds()
	{
		if (!noAdsDeleted)
		{
			// Keeps the first four entries in a new array and rebinds bonus to it through ref;
			// entries at index 4 and beyond are dropped.
			GroupResize(4, ref bonus);
			noAdsDeleted = true;
		}
	}

	/// <summary>
	/// Builds a new array of length Size and copies the min(Size, Group.Length) leading entries.
	/// With Size 4 and six entries, items 0–3 are kept; with Size 6 and four entries, items 4 and 5
	/// are null. Because Group is passed by ref, the caller's variable now points at the new array.
	/// </summary>
	public void GroupResize(int Size, ref BonusObject[] Group)
	{
		BonusObject[] arr = new BonusObject[Size];

		for (int i = 0; i < Mathf.Min(Size, Group.Length); i++)
		{
			arr[i] = Group[i];
		}

		Group = arr;
	}

	void Start() 
	{
		// The language name decides which per-language field set is copied into the display
		// fields. Null, "Unknown" and unmatched names fall back to English, and both Chinese
		// variants share one set.
		string str = LanguageManager.current.GetLanguage();

		for (int i = 0; i < bonus.GetLength(0); i++)
		{
			if (str != null)
			{
				switch (str)
				{
					case "Russian":
						SetRussian(i);
						break;
					
					case "English":
						SetEnglish(i);
						break;

					case "Spanish":
						SetSpain(i);
						break;
						
					case "German":
						SetGerman(i);
						break;
							
					case "French":
						SetFrench(i);
						break;
							
					case "Portuguese":
						SetPortuguese(i);
						break;
						
					case "Italian":
						SetItalian(i);
						break;
					
					case "Japanese":
						SetJapanese(i);
						break;
							
					case "ChineseSimplified":
						SetChinese(i);
						break;
						
					case "ChineseTraditional":
						SetChinese(i);
						break;

					case "Unknown":
						SetEnglish(i);
						break;

					default:
						SetEnglish(i);
						break;
				}
			}
			else
			{
				SetEnglish(i);
			}
		}
		
		// pos mirrors the array index, so an entry handed out by GetActiveBonus or
		// GetObjectByPosition can name its own slot.
		for (int i = 0; i < bonus.Length; i++)
		{
			bonus[i].pos = i;
		}
		
		// Runs the expiry check for slot 3, using the start time restored in Awake.
		CheckExpiredTime(3);
	}

	/// <summary>
	/// Copies the store price found for each entry's purchase name; entries with no price keep
	/// their existing priceInShop.
	/// </summary>
	public void AddPriceToObjects()
	{
		int count = 0;
		priceSetted = false;

		for (int i = 0; i < bonus.Length; i++)
		{
			string str = IAPManager.current.GetPriceListElementPrice(bonus[i].bonusPurchaseName);
			
			if (str != null)
			{
				bonus[i].priceInShop = str;
				count++;
			}
		}
		
		priceSetted = true;

		if (!noAdsDeleted)
		{
			// Once slot 4 is bought, its description text is shown as its name, the same swap that
			// ChangeItemName makes.
			if (Storage.IfItemPurchased(bonus[4].bonusPurchaseName))
			{
				bonus[4].purchased = true;
				bonus[4].bonusName = bonus[4].description;
			}
			else
			{
				bonus[4].purchased = false;
			}
		}
	}

	public bool GetPriceSetted()
	{
		return priceSetted;
	}
	
	void SetRussian(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameRUS;
		bonus[i].description = bonus[i].descriptionRUS;
		bonus[i].timeLeftText = bonus[i].timeLeftTextRUS;
	}

	void SetEnglish(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameENG;
		bonus[i].description = bonus[i].descriptionENG;
		bonus[i].timeLeftText = bonus[i].timeLeftTextENG;
	}
	
	void SetSpain(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameES;
		bonus[i].description = bonus[i].descriptionES;
		bonus[i].timeLeftText = bonus[i].timeLeftTextES;
	}
	
	void SetGerman(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameDE;
		bonus[i].description = bonus[i].descriptionDE;
		bonus[i].timeLeftText = bonus[i].timeLeftTextDE;
	}
	
	void SetFrench(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameFR;
		bonus[i].description = bonus[i].descriptionFR;
		bonus[i].timeLeftText = bonus[i].timeLeftTextFR;
	}
	
	void SetPortuguese(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameBR;
		bonus[i].description = bonus[i].descriptionBR;
		bonus[i].timeLeftText = bonus[i].timeLeftTextBR;
	}
	
	void SetItalian(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameIT;
		bonus[i].description = bonus[i].descriptionIT;
		bonus[i].timeLeftText = bonus[i].timeLeftTextIT;
	}
	
	void SetChinese(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameZH;
		bonus[i].description = bonus[i].descriptionZH;
		bonus[i].timeLeftText = bonus[i].timeLeftTextZH;
	}
	
	void SetJapanese(int i)
	{
		bonus[i].bonusName = bonus[i].bonusNameJP;
		bonus[i].description = bonus[i].descriptionJP;
		bonus[i].timeLeftText = bonus[i].timeLeftTextJP;
	}
	
	/// <summary>
	/// Clears the purchase flag and both time strings on every entry in memory; PlayerPrefs is left
	/// as it is.
	/// </summary>
	public void ResetBonus()
	{
		for (int i = 0; i < bonus.GetLength(0); i++)
		{
			bonus[i].purchased = false;
			bonus[i].addedDate = string.Empty;
			bonus[i].timeLeft = string.Empty;
		}
	}
	
	/// <summary>
	/// Only entries with an empty purchase name get a start time, which also starts their
	/// countdown; store items are only flagged.
	/// </summary>
	public void SetPurchased(int pos)
	{
		bonus[pos].purchased = true;
		
		if (bonus[pos].bonusPurchaseName == string.Empty)
		{
			SetAddedDate(pos);
		}
	}

	public void UnSetPurchased(int pos)
	{
		bonus[pos].purchased = false;
	}
	
	public bool GetIfPurchased(int pos)
	{
		if (bonus[pos].purchased)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	public int GetBonusLenght()
	{
		return bonus.GetLength(0);
	}
	
	public string GetPath(int pos)
	{
		return bonus[pos].path;
	}

	public string GetName(int pos)
	{
		return bonus[pos].bonusName;
	}
	
	public string GetPrice(int pos)
	{
		return bonus[pos].priceInShop;
	}
	
	public bool GetAvalibleInShop(int pos)
	{
		if (bonus[pos].avalibleInShop)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	public string GetDescription(int pos)
	{
		return bonus[pos].description;
	}
	
	public void ChangeItemName(int pos)
	{
		bonus[pos].bonusName = bonus[pos].description;
	}

	/// <summary>
	/// Writes the time both to the entry and to the single "gainX2BonusTime" key, which Awake reads
	/// back into slot 3, so only one timer is saved whatever pos is. It then refreshes the
	/// countdown text at once.
	/// </summary>
	void SetAddedDate(int pos)
	{		
		bonus[pos].addedDate = System.DateTime.Now.ToBinary().ToString();
		
		PlayerPrefs.SetString("gainX2BonusTime", bonus[pos].addedDate);
		PlayerPrefs.Save();	

		CheckExpiredTime(pos);
	}
	
	/// <summary>
	/// Re-checks expiry for every purchased entry except the no-ads one; entries that have expired
	/// lose their purchased flag.
	/// </summary>
	public void CheckActiveBonus()
	{
		for (int i = 0; i < bonus.GetLength(0); i++)
		{
			if (bonus[i].purchased && (bonus[i].bonusPurchaseName != "com.dorverel.zcmc.noads"))
			{
				CheckExpiredTime(i);
			}
		}
	}

	/// <summary>
	/// Returns the first purchased entry other than the no-ads one, or null if there is none; array
	/// order decides which entry wins.
	/// </summary>
	public BonusObject GetActiveBonus()
	{
		for (int i = 0; i < bonus.GetLength(0); i++)
		{
			if (bonus[i].purchased && (bonus[i].bonusPurchaseName != "com.dorverel.zcmc.noads"))
			{
				return bonus[i];
			}
		}
		
		return null;
	}
	
	public string GetBonusPurchaseName(int pos)
	{
		return bonus[pos].bonusPurchaseName;
	}
	
	public int GetBonusRewardValue(int pos)
	{
		return bonus[pos].rewardValue;
	}
	
	public BonusObject GetObjectByPosition(int pos)
	{
		return bonus[pos];
	}

	/// <summary>
	/// Parses addedDate back into a DateTime and asks CheckTimer about it with the entry's
	/// duration. When IfTimeLeft returns true, the entry is cleared. Otherwise it is marked
	/// purchased again, and timeLeft becomes, for example, "&lt;timeLeftText&gt; 2H 15M" for 2 h 15
	/// min left. TimeSpan.Hours drops whole days, so 1 day 3 h shows as 3H.
	/// </summary>
	void CheckExpiredTime(int pos)
	{
		System.DateTime zeroDate = System.DateTime.FromBinary(System.Convert.ToInt64(bonus[pos].addedDate));
			
		if (CheckTimer.current.IfTimeLeft(zeroDate, bonus[pos].duration))
		{
			bonus[pos].purchased = false;
			bonus[pos].addedDate = string.Empty;
			bonus[pos].timeLeft = string.Empty;
		}
		else
		{
			System.TimeSpan ts = CheckTimer.current.GetTimeLeft(zeroDate, bonus[pos].duration);
			
			bonus[pos].purchased = true;
			bonus[pos].timeLeft = bonus[pos].timeLeftText+" "+ts.Hours.ToString()+"H "+ts.Minutes.ToString()+"M";
		}
	}
	
	/// <summary>
	/// Refreshes the entry before reading it, so the text matches the current moment.
	/// </summary>
	public string GetTimeLeft(int pos)
	{
		CheckExpiredTime(pos);
		return bonus[pos].timeLeft;
	}
	
	public void RestoreAction()
	{
		// The length check keeps index 4 valid after DestroyNoAds has trimmed the array.
		if ((Storage.IfItemPurchased("com.dorverel.zcmc.noads"))&&(bonus.Length >= 5))
		{
			SetPurchased(4);
			ChangeItemName(4);
		}
	}
}
