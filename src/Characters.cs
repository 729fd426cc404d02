/*
 * Tracks which characters are owned, selected and temporarily rented, along with their localized
 * names and store prices, in one persistent instance. SelectChar saves the selected index to
 * PlayerPrefs. Start localizes names, stores each index in pos and sets TotalChars. SetCharacters
 * rebuilds charactersForRent from the rent list, keeping only characters not yet owned, and
 * CalculateRentAvalible rotates that list to pick the next rental offer. RentCharacter,
 * IncRentCount and UnRentCharacter count uses of a rental up to rentMaxCount and move the
 * selection back to the earlier pick when the rental ends.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One rentable character: num is its index in characters, and rented marks the active rental.
/// </summary>
[System.Serializable]
public class Rent
{
	public bool rented;
	public int num;
}

public class Characters : MonoBehaviour 
{
	public static Characters current;
	public CharacterObject[] characters;
	public CharacterObject[] rent;
	/// <summary>
	/// Queue of characters that can still be rented, in rotation order; the head is the next offer.
	/// </summary>
	public List<Rent> charactersForRent;

	/// <summary>
	/// Awake sets this through SelectChar, so -1 holds only briefly inside ResetCharacters.
	/// </summary>
	int currentCharacter = -1;
	int lastSelectedChar = -1;
	/// <summary>
	/// Index into characters of the current rental offer, or -1 when none has been picked.
	/// </summary>
	int currentRent = -1;
	/// <summary>
	/// Number of uses allowed per rental before GetIfrentedCharacterEventExist ends it.
	/// </summary>
	int rentMaxCount = 3;
	int rentCount;
	
	/// <summary>
	/// Stops CalculateRentAvalible from rotating again until SelectChar or UnRentCharacter clears
	/// it.
	/// </summary>
	bool calculated;
	bool priceSetted;
	
	public static int TotalChars;

	void Awake()
	{		
		if (current == null)
		{
			current = this;
			DontDestroyOnLoad(gameObject);
			
			if (PlayerPrefs.HasKey("currentCharacter"))
			{
				// Restores the saved selection; SelectChar writes it back to PlayerPrefs.
				SelectChar(PlayerPrefs.GetInt("currentCharacter"));
			}
			else
			{
				SelectChar(0);
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void Start() 
	{
		if (LanguageManager.current != null)
		{
			string str = LanguageManager.current.GetLanguage();
			
			// Only the name is localized. Null, "Unknown" and unmatched names use English, and
			// both Chinese variants use the ZH name. With no LanguageManager, characterName is
			// left unchanged.
			for (int i = 0; i < characters.GetLength(0); i++)
			{
				if (str != null)
				{
					switch (str)
					{
						case "Russian":
							characters[i].characterName = characters[i].characterNameRUS;
							break;
		
						case "English":
							characters[i].characterName = characters[i].characterNameENG;
							break;
							
						case "Spanish":
							characters[i].characterName = characters[i].characterNameES;
							break;
								
						case "German":
							characters[i].characterName = characters[i].characterNameDE;
							break;
									
						case "French":
							characters[i].characterName = characters[i].characterNameFR;
							break;
									
						case "Portuguese":
							characters[i].characterName = characters[i].characterNameBR;
							break;
								
						case "Italian":
							characters[i].characterName = characters[i].characterNameIT;
							break;
							
						case "Japanese":
							characters[i].characterName = characters[i].characterNameJP;
							break;
									
						case "ChineseSimplified":
							characters[i].characterName = characters[i].characterNameZH;
							break;
								
						case "ChineseTraditional":
							characters[i].characterName = characters[i].characterNameZH;
							break;
							
						case "Unknown":
							characters[i].characterName = characters[i].characterNameENG;
							break;

						default:
							characters[i].characterName = characters[i].characterNameENG;
							break;
					}
				}
				else
				{
				    characters[i].characterName = characters[i].characterNameENG;
				}
			}
		}
		
		TotalChars = characters.Length;
		
		for (int i = 0; i < characters.Length; i++)
		{
			characters[i].pos = i;
		}
			
		// A pending save wipe clears every owned flag, including the one at index 0.
		if (Settings.current != null && Settings.current.DeleteSave())
		{
			for(int i = 0; i < characters.Length; i++)
			{
				characters[i].purchased = false;
			}
		}
	}

	/// <summary>
	/// Counts ownership from Storage records, not from the in-memory purchased flags.
	/// </summary>
	public int GetTotalUnlockedCharacters()
	{
		int result = 0;
		
		for (int i = 0; i < characters.Length; i++)
		{
			if (Storage.IfItemPurchased(characters[i].purchaseName))
			{
				result++;
			}
		}
		
		return result;
	}
	
	public void DebugFreeArray()
	{
		string str = string.Empty;
		
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			str += charactersForRent[i].num + "\n";
		}
	}
	
	/// <summary>
	/// Syncs owned flags from Storage, only ever setting them, and ends every rental. It then
	/// rebuilds the rent queue in rent-array order from the unowned characters. Rent entries are
	/// matched to characters through pos, so Start must have run first.
	/// </summary>
	public void SetCharacters()
	{
		for(int i = 0; i < characters.GetLength(0); i++)
		{
			characters[i].rented = false;
			
			if (Storage.IfItemPurchased(characters[i].purchaseName))
			{
				characters[i].purchased = true;
			}
		}
		
		charactersForRent.Clear();
		
		for (int i = 0; i < rent.GetLength(0); i++)
		{
			if (!characters[rent[i].pos].purchased)
			{
				Rent rentItem = new Rent();
			    rentItem.num = rent[i].pos;
			
			    charactersForRent.Add(rentItem);
			}
		}
	}
	
	public bool GetPriceSetted()
	{
		return priceSetted;
	}
	
	/// <summary>
	/// Copies each store price found into cost; characters with no price keep their old cost.
	/// </summary>
	public void AddPriceToObjects()
	{
		priceSetted = false;
		int count = 0;
		
		for (int i = 0; i < characters.Length; i++)
		{
			string str = IAPManager.current.GetPriceListElementPrice(characters[i].purchaseName);
			
			if (str != null)
			{
				characters[i].cost = str;
				count++;
			}
		}
		
		priceSetted = true;
	}
	
	/// <summary>
	/// Leaves only character 0 owned, after which SetCharacters re-adds owned flags from Storage.
	/// Both selection markers are then cleared, so SelectChar(0) counts as a new pick in
	/// ifSelectedNewCharacter.
	/// </summary>
	public void ResetCharacters()
	{
		for(int i = 0; i < characters.GetLength(0); i++)
		{
			characters[i].purchased = false;
		}
		
		characters[0].purchased = true;
		SetCharacters();
		
		currentCharacter = -1;
		lastSelectedChar = -1;
		
		SelectChar(0);
	}
	
	/// <summary>
	/// If a rental is already active, that character becomes currentRent without rotating.
	/// Otherwise the head moves to the tail and the new head is offered: the queue [2,5,7] becomes
	/// [5,7,2] and currentRent is 5. The queue must hold at least one entry here.
	/// </summary>
	public void CalculateRentAvalible()
	{
		if (calculated)
		{
			return;
		}
		
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			if (charactersForRent[i].rented)
			{
				currentRent = charactersForRent[i].num;
				return;
			}
		}

		Rent rent = new Rent();
		
		rent = charactersForRent[0];
		
		charactersForRent.RemoveAt(0);
		charactersForRent.Add(rent);
		
		currentRent = charactersForRent[0].num;
		
		rentCount = 0;
		calculated = true;
	}
	
	/// <summary>
	/// Returns true while a rental is active and fewer than rentMaxCount uses have been counted. At
	/// the limit it ends the rental as a side effect and returns false, so calling it can change
	/// the selected character.
	/// </summary>
	public bool GetIfrentedCharacterEventExist()
	{
		if (!GetIfrentedCharacterExist())
		{
			return false;
		}
		
		if (rentCount < rentMaxCount)
		{
			return true;
		}
		else
		{
			rentCount = rentMaxCount;
			
			if (currentRent >= 0)
			{
				UnRentCharacter();
			}
				
			return false;
		}
	}
	
	/// <summary>
	/// With rentMaxCount 3, RentCharacter starts the count at 1 and two increments reach 3; the
	/// next check then ends the rental.
	/// </summary>
	public void IncRentCount()
	{
		if (!GetIfrentedCharacterEventExist())
		{
			return;
		}

		if(rentCount < rentMaxCount)
		{
			rentCount++;
		}
	}
	
	public bool GetIfrentedCharacterExist()
	{
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			if (charactersForRent[i].rented)
			{
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Records the rental time through GameManager and starts the use count at 1. It flags the
	/// character in both characters and the queue, then switches the selection to it while
	/// remembering the previous pick. currentRent is not set here; it comes from
	/// CalculateRentAvalible.
	/// </summary>
	public void RentCharacter(int pos)
	{
		GameManager.current.SavePlayerStats("lastPlayerGift", System.DateTime.Now);
		
		characters[pos].rented = true;
		rentCount = 1;
		
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			if (charactersForRent[i].num == pos)
			{
				charactersForRent[i].rented = true;
			}
		}
		
		lastSelectedChar = currentCharacter;
		currentCharacter = pos;
	}

	/// <summary>
	/// Hands the selection back to the character picked before the rental and clears calculated, so
	/// the next CalculateRentAvalible rotates the queue again.
	/// </summary>
	public void UnRentCharacter()
	{
		if (currentRent < 0)
		{
			return;
		}
		
		characters[currentRent].rented = false;
		
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			if (charactersForRent[i].num == currentRent)
			{
				charactersForRent[i].rented = false;
			}
		}
		
		currentCharacter = lastSelectedChar;
		lastSelectedChar = currentRent;
		
		currentRent = -1;
		calculated = false;
	}
	
	public bool GetCharacterForRentAvalibleInList()
	{
		if (charactersForRent.Count > 0)
		{
			return true;
		}
		
		return false;
	}
	
	public string GetCharacterForPurchaseAfterRent()
	{
		if (currentRent < 0)
		{
			return null;
		}
		
		return characters[currentRent].purchaseName;
	}
	
	/// <summary>
	/// Returns 0 rather than -1 when no rental has been picked.
	/// </summary>
	public int GetCharacterForRent()
	{
		if (currentRent < 0)
		{
			return 0;
		}
		
		return currentRent;
	}
	
	public bool GetIfRented(int pos)
	{
		return characters[pos].rented;
	}

	public int GetCharLenght()
	{
		return characters.GetLength(0);
	}
	
	public string GetCharPath(int pos)
	{
		return characters[pos].path;
	}

	public string GetHeadPath(int pos)
	{
		return characters[pos].shop;
	}
	
	public string GetCharSkin(int pos)
	{
		return characters[pos].skin;
	}
	
	public string GetCharName(int pos)
	{
		return characters[pos].characterName;
	}

	public string GetCharPurchaseName(int pos)
	{
		return characters[pos].purchaseName;
	}
	
	public string GetCharCost(int pos)
	{
		return characters[pos].cost;
	}
	
	public int GetCurrentChar()
	{
		return currentCharacter;
	}
	
	public bool GetIfPurchaced(int pos)
	{
		return characters[pos].purchased;
	}

	/// <summary>
	/// Marks the current pick as seen, so ifSelectedNewCharacter returns false until the selection
	/// changes.
	/// </summary>
	public string GetCharToInstantiate()
	{
		lastSelectedChar = currentCharacter;
		return characters[currentCharacter].path;
	}
	
	/// <summary>
	/// Falls back to the selected character when no rental has been picked.
	/// </summary>
	public string GetRentedCharToInstantiate()
	{
		if (currentRent < 0)
		{
			return characters[currentCharacter].path;
		}
		
		return characters[currentRent].path;
	}
	
	/// <summary>
	/// Returns the character only while it is not owned; an owned character yields null.
	/// </summary>
	public CharacterObject GetObjectByPosition(int pos)
	{
		if (!characters[pos].purchased)
		{	
			return characters[pos];
		}
		else
		{
			return null;
		}
	}

	public List<string> GetCharPurchaseList()
	{
		List<string> list = new List<string>();
		
		for (int i = 0; i < characters.Length; i++)
		{
			if (characters[i].purchased == true)
			{
			    list.Add(characters[i].purchaseName);
			}	
		}

		return list;
	}

	public bool ifSelectedNewCharacter()
	{
		if (lastSelectedChar == currentCharacter)
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	/// <summary>
	/// Saves the pick at once and clears calculated, so the rental offer is recomputed after a
	/// selection change.
	/// </summary>
	public void SelectChar(int pos)
	{		
		currentCharacter = pos;
		
		PlayerPrefs.SetInt("currentCharacter", currentCharacter);
		PlayerPrefs.Save();
		
		calculated = false;
	}
	
	/// <summary>
	/// Removes the character from the rent queue and pays the rent reward coins if it was being
	/// rented. Any active rental is ended before the character is marked owned.
	/// </summary>
	public void PurchaceChar(int pos)
	{
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			if (charactersForRent[i].num == pos)
			{
				if (charactersForRent[i].rented)
				{
					Storage.GiveMoney(GlobalVariable.FreePlayerRewardCoins);
				}

				charactersForRent.RemoveAt(i);
			}
		}
		
		if (currentRent >= 0 && characters[currentRent].rented)
		{
			UnRentCharacter();
		}

		characters[pos].purchased = true;
		characters[pos].rented = false;
	}

	public void SetPurchace(int pos)
	{
		characters[pos].purchased = true;
		characters[pos].rented = false;
	}
	
	public void SaveChar(int pos)
	{
		// Per-index key, for example "purchacedCharacter3" for pos 3.
		PlayerPrefs.SetInt("purchacedCharacter"+pos.ToString(), 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Returns the first index whose purchase name matches, or -1 if none does.
	/// </summary>
	public int GetCharPosition(string nm)
	{
		for (int i = 0; i < characters.GetLength(0); i++)
		{
			if (characters[i].purchaseName == nm)
			{
				return i;
			}
		}
		
		return -1;
	}

	public bool CompareObjectWithPurchased(string itemname)
	{
		for (int i = 0; i < characters.Length; i++)
		{
			if (characters[i].purchaseName == itemname && characters[i].purchased)
			{
				return true;
			}			
		}
		
		return false;
	}
	
	/// <summary>
	/// Re-reads owned flags from Storage, then drops owned characters from the rent queue.
	/// </summary>
	public void RestoreAction()
	{
		for (int i = 0; i < characters.Length; i++)
		{
			if (Storage.IfItemPurchased(characters[i].purchaseName))
			{
				characters[i].purchased = true;
			}			
		}
		
		for (int i = 0; i < characters.Length; i++)
		{
			if (Storage.IfItemPurchased(characters[i].purchaseName))
			{
			}			
		}
		
		for (int i = 0; i < charactersForRent.Count; i++)
		{
			if (characters[charactersForRent[i].num].purchased)
			{
				charactersForRent.RemoveAt(i);
				// Setting i to -1 makes the loop restart at 0 after a removal, so entries shifted
				// down by RemoveAt are still checked.
				i = -1;
			}
		}
	}
}
