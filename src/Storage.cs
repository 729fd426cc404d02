using UnityEngine;

/// <summary>
/// The coin balance and the owned items, kept in PlayerPrefs.
/// </summary>
public static class Storage
{
    const string MoneyKey = "moneyBalance";
    const string ItemKey = "item.";

    public static int GetMoneyBalance()
    {
        return PlayerPrefs.GetInt(MoneyKey, 0);
    }

    public static void GiveMoney(int amount)
    {
        PlayerPrefs.SetInt(MoneyKey, GetMoneyBalance() + amount);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// Takes the amount only when the balance covers it; otherwise nothing changes and false is
    /// returned.
    /// </summary>
    public static bool TakeMoney(int amount)
    {
        if (GetMoneyBalance() < amount)
        {
            return false;
        }
        PlayerPrefs.SetInt(MoneyKey, GetMoneyBalance() - amount);
        PlayerPrefs.Save();
        return true;
    }

    public static void AddItem(string id, int count)
    {
        PlayerPrefs.SetInt(ItemKey + id, PlayerPrefs.GetInt(ItemKey + id, 0) + count);
        PlayerPrefs.Save();
    }

    public static bool IfItemPurchased(string id)
    {
        return PlayerPrefs.GetInt(ItemKey + id, 0) > 0;
    }
}
