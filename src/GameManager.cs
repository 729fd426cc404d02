using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's state: the stack of open menus with Main at the bottom, the gift times, the levels,
/// the run's score and the best score.
/// </summary>
public class GameManager : MonoBehaviour
{
    public enum GameMenu { Main, Run, Tutorial, Additional, GameOver, Gift, PrizeMachine, Shop, Continue, LevelComplete }

    public static GameManager current;

    public DateTime lastFreeGift;
    public DateTime lastDailyGift;
    public DateTime lastPlayerGift;

    public int hiScore;
    public int score;
    public int tutorial;
    public int maxLevels = 10;
    public int currentStartLevel;
    public int currentLevel;
    public int freePlayerStartEventCounter;

    bool newHiScore;

    List<GameMenu> menus = new List<GameMenu> { GameMenu.Main };

    void Awake()
    {
        current = this;
        GlobalVariable.LoadGlobalVariable();

        lastFreeGift = LoadDate("lastFreeGift");
        lastDailyGift = LoadDate("lastDailyGift");
        lastPlayerGift = LoadDate("lastPlayerGift");

        hiScore = PlayerPrefs.GetInt("hiScore", 0);
        tutorial = PlayerPrefs.GetInt("tutorial", 0);
        currentStartLevel = PlayerPrefs.GetInt("currentStartLevel", 1);
        freePlayerStartEventCounter = PlayerPrefs.GetInt("freePlayerStartEventCounter", 0);
        currentLevel = currentStartLevel;
    }

    /// <summary>
    /// Dates are saved as DateTime.ToBinary text; a date never saved is DateTime.MinValue.
    /// </summary>
    static DateTime LoadDate(string key)
    {
        if (!PlayerPrefs.HasKey(key))
        {
            return DateTime.MinValue;
        }
        return DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString(key)));
    }

    public void SavePlayerStats(string key, DateTime date, int intValue = 0, float floatValue = 0f)
    {
        switch (key)
        {
            case "lastFreeGift":
                lastFreeGift = date;
                break;
            case "lastDailyGift":
                lastDailyGift = date;
                break;
            case "lastPlayerGift":
                lastPlayerGift = date;
                break;
        }
        PlayerPrefs.SetString(key, date.ToBinary().ToString());
        PlayerPrefs.Save();
    }

    public void AddLastGameMenu(GameMenu menu)
    {
        menus.Add(menu);
    }

    public GameMenu GetCurrentGameMenu()
    {
        return menus[menus.Count - 1];
    }

    /// <summary>
    /// Closes the menu on top, never Main, and returns the one now on top.
    /// </summary>
    public GameMenu GetLastGameMenu()
    {
        if (menus.Count > 1)
        {
            menus.RemoveAt(menus.Count - 1);
        }
        return GetCurrentGameMenu();
    }

    public int GetCurrentLevel()
    {
        return currentLevel;
    }

    public void IncCoins(int count)
    {
        Storage.GiveMoney(count);
    }

    public void UpdateScore()
    {
        score++;
        if (score > hiScore)
        {
            hiScore = score;
            newHiScore = true;
            PlayerPrefs.SetInt("hiScore", hiScore);
            PlayerPrefs.Save();
        }
    }

    public void ResetScore()
    {
        score = 0;
        newHiScore = false;
    }

    /// <summary>
    /// A zombie caught the player: the run stops, the camera zooms on the zombie and the game-over
    /// screen opens, its badge shown when this run set a new best.
    /// </summary>
    public void GameOver(Transform enemy)
    {
        AddLastGameMenu(GameMenu.GameOver);
        InputControl.current.blockControl = true;
        CameraMain.current.ZoomCamera(enemy, enemy.forward);
        if (DeltaDNAManager.current != null)
        {
            DeltaDNAManager.missionFailed();
        }
        StartRate.current.CheckRateTimer();
        freePlayerStartEventCounter++;
        PlayerPrefs.SetInt("freePlayerStartEventCounter", freePlayerStartEventCounter);
        PlayerPrefs.Save();
        GuiManager.current.ShowGameOver(newHiScore);
    }

    public void SkipLevel()
    {
        currentStartLevel++;
        currentLevel = currentStartLevel;
        PlayerPrefs.SetInt("currentStartLevel", currentStartLevel);
        PlayerPrefs.Save();
        if (DeltaDNAManager.current != null)
        {
            DeltaDNAManager.skipLevel(currentStartLevel, Storage.GetMoneyBalance());
        }
    }

    public void LoadGift(int type)
    {
        GuiManager.current.LoadGift(type);
    }

    public bool InternetStatusOn()
    {
        return IAPManager.InternetStatus();
    }
}
