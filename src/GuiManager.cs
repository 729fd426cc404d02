/*
 * Switches the game's screens by turning their GameObjects on and off. Each screen it enters is
 * recorded with GameManager.AddLastGameMenu, and ShowMenu reopens a recorded menu, as Shop.Back
 * does. RestartGame starts a run: it hides every screen, restores the time scale, resets the
 * score, player, camera, destroyer, input and progress bar, then starts the music and, when
 * GameManager.tutorial is 0, the tutorial. Pause and Resume change Time.timeScale and the input's
 * pause flag together.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Opens and closes the screens: main menu, gift screen, shop pages, pause, and starts a run.
/// </summary>
public class GuiManager : MonoBehaviour
{
    public static GuiManager current;

    public GameObject donateButton;
    public GameObject mainMenu;
    public GameObject giftScreen;
    public GameObject shop;
    /// <summary>
    /// Page 1 is the prize machine.
    /// </summary>
    public GameObject[] shopPages;
    public GameObject pauseWindow;
    public AdditionalWindow additionalWindow;
    public GOMenu goMenu;
    /// <summary>
    /// The game-over screen's new best score badge.
    /// </summary>
    public GameObject newBestBadge;
    public EventSystem eventSystem;

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// 0 opens the free gift, 1 the daily reward.
    /// </summary>
    public void LoadGift(int type)
    {
        mainMenu.SetActive(false);
        donateButton.SetActive(false);
        giftScreen.SetActive(true);
        if (type == 0)
        {
            FreeGift.current.SetFreeGift();
        }
        else
        {
            FreeGift.current.SetDailyReward();
        }
        GameManager.current.AddLastGameMenu(GameManager.GameMenu.Gift);
    }

    public void LoadGame()
    {
        giftScreen.SetActive(false);
        ShowMenu(GameManager.current.GetCurrentGameMenu());
    }

    /// <summary>
    /// Shows the screen of a menu that comes back to the top.
    /// </summary>
    public void ShowMenu(GameManager.GameMenu menu)
    {
        // Only Main has a screen to reopen here; any other menu value shows nothing.
        if (menu == GameManager.GameMenu.Main)
        {
            mainMenu.SetActive(true);
        }
    }

    public void LoadShop(int page)
    {
        mainMenu.SetActive(false);
        shop.SetActive(true);
        for (int i = 0; i < shopPages.Length; i++)
        {
            // Only the page at index page stays active. A page outside 0..Length-1 hides every
            // page.
            shopPages[i].SetActive(i == page);
        }
        // Page 1 is recorded as PrizeMachine and every other page as Shop, so LoadShop(0) records
        // Shop.
        GameManager.current.AddLastGameMenu(page == 1 ? GameManager.GameMenu.PrizeMachine : GameManager.GameMenu.Shop);
    }

    public void Pause()
    {
        // A time scale of 0 stops movement driven by Time.deltaTime, such as the runner's forward
        // motion. Input is not affected by the time scale, so it is paused separately.
        Time.timeScale = 0f;
        InputControl.current.SetPause(true);
        pauseWindow.SetActive(true);
    }

    public void Resume()
    {
        pauseWindow.SetActive(false);
        Time.timeScale = 1f;
        InputControl.current.SetPause(false);
    }

    public void ShowGameOver(bool newBest)
    {
        goMenu.best_score_text.text = GameManager.current.hiScore.ToString();
        newBestBadge.SetActive(newBest);
        goMenu.main.SetActive(true);
        // Gives keyboard or controller focus to the game-over Play button.
        SetSelectedGOPlayElement();
    }

    public void HideAdditionalWindow()
    {
        additionalWindow.main.SetActive(false);
        GameManager.current.GetLastGameMenu();
    }

    public void RestartGame()
    {
        // Run is recorded first because PlayerController.Update moves the runner only while the
        // current menu is Run or Tutorial.
        GameManager.current.AddLastGameMenu(GameManager.GameMenu.Run);
        mainMenu.SetActive(false);
        giftScreen.SetActive(false);
        shop.SetActive(false);
        goMenu.main.SetActive(false);
        // Sets normal speed again in case a pause (0) or bullet time (0.5) left the time scale
        // lower.
        Time.timeScale = 1f;
        GameManager.current.ResetScore();
        PlayerController.current.ResetPosition();
        Characters.current.IncRentCount();

        CameraMain.current.SetTarget();
        CameraMain.current.Reset();
        CameraMain.current.CameraStart();
        Destroyer.current.SetTarget();
        InputControl.current.Reset();
        LevelProgressBar.current.Reset();
        MusicManager.current.PlayGame();
        if (DeltaDNAManager.current != null)
        {
            // Analytics are called only when a DeltaDNAManager instance exists in the scene.
            DeltaDNAManager.missionStarted();
        }

        // The tutorial blocks the input again, so it starts after the input's reset.
        if (GameManager.current.tutorial == 0)
        {
            Tutorial.current.Reset();
        }
    }

    public void SetSelectedGOPlayElement()
    {
        eventSystem.SetSelectedGameObject(goMenu.play);
    }

    public void ContinueGameAfterRewarded(AdsManager.VideoRewardPoint point)
    {
        switch (point)
        {
            // Only the Gift reward point moves the focus; any other point changes nothing here.
            case AdsManager.VideoRewardPoint.Gift:
                SetSelectedGOPlayElement();
                break;
        }
    }

    public EventSystem GetEventSystem()
    {
        return eventSystem;
    }
}
