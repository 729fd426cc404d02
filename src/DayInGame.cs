using System;
using UnityEngine;

/// <summary>
/// Counts the days since the game first ran, that first day being day 1.
/// </summary>
public static class DayInGame
{
    public static int FullDayInGame
    {
        get
        {
            if (!PlayerPrefs.HasKey("firstDayInGame"))
            {
                PlayerPrefs.SetString("firstDayInGame", DateTime.Today.ToBinary().ToString());
                PlayerPrefs.Save();
            }
            DateTime first = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("firstDayInGame")));
            return (DateTime.Today - first.Date).Days + 1;
        }
    }
}
