/*
 * Runs the coin gift screen in two modes: a free gift (state 0) and a daily reward (state 1).
 * SetFreeGift or SetDailyReward picks the prize and shows the matching box. Activate plays that
 * box's opening animation and blocks the back button. Deactivate stores the gift timestamp and
 * starts a repeating counter that raises the shown balance one coin per tick. Once the counter is
 * done, ShowPlay credits the coins, schedules a notification and frees the back button, and
 * LoadGame hides the whole panel. The daily streak day is kept in PlayerPrefs under "dayInGame".
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeGift : MonoBehaviour
{

    /// <summary>
    /// Awake assigns this, so it points to the most recently awakened instance.
    /// </summary>
    public static FreeGift current;

    public bool testFreeGift = false;

    public Animator box_anim;
    public Animator box_daily_anim;

    public GameObject box;
    public GameObject box_daily;
    public GameObject dailyGiftRaw;

    public GameObject activate;
    public GameObject play;
    public GameObject back;

    public Text coinCountText;
    public Text prizeCoinCountText;

    public GameObject prizeCoinCount;
    public GameObject coinPart;
    
    public int[] dailyRewardList;
    public DailyRewardRaw[] dailyRewardRaw;

    int valToAddCoins = 0;

    private bool firstStart = true;

    int state = 0; // 0 - free gift 1 - daily reward

    public int coinPrize;

    int dayInGame;

    string dailytext;

    int firstFreeGiftPayed = 0;

    int maxCoins = 0;

    bool freeGift;

    void Awake()
    {

        current = this;

        // When no day has been saved yet, the streak starts at day 1.
        if (PlayerPrefs.HasKey("dayInGame"))
        {
            dayInGame = PlayerPrefs.GetInt("dayInGame");
        }
        else
        {
            dayInGame = 1;
        }

        if (PlayerPrefs.HasKey("firstFreeGiftPayed"))
        {
            firstFreeGiftPayed = PlayerPrefs.GetInt("firstFreeGiftPayed");
        }
        else
        {
            firstFreeGiftPayed = 0;
        }

    }

    public void PlayButtonSound()
    {
        if (AudioManager.current != null)
        {
            AudioManager.current.PlayButton();
        }
    }

    // Use this for initialization
    void Start()
    {
        // This field and DialyRewardList refer to the same array.
        dailyRewardList = GlobalVariable.DialyRewardList;
    }

    /// <summary>
    /// The state value set by SetFreeGift or SetDailyReward picks which animator gets the "get"
    /// trigger. The back button stays blocked until ShowPlay runs.
    /// </summary>
    public void Activate()
    {
        AndroidBackButton.blockControl = true;
        back.SetActive(false);

        activate.SetActive(false);
        if (state == 0)
        {
            box_anim.SetBool("get", true);
        }
        else
        if (state == 1)
        {
            box_daily_anim.SetBool("get", true);
        }

        dailyGiftRaw.SetActive(false);

        if (AudioManager.current != null)
        {
            AudioManager.current.PlayFreeGiftSoundSound();
        }

    }

    public void Deactivate()
    {

        box.SetActive(false);
        box_daily.SetActive(false);

        prizeCoinCount.SetActive(true);
        coinPart.SetActive(true);

        // The counter starts at the current balance and ends at balance plus prize. For example, a
        // balance of 500 and a prize of 20 counts up from 500 to 520. The balance read here does
        // not include the prize yet, because the money is only given in ShowPlay.
        maxCoins = Storage.GetMoneyBalance();
        valToAddCoins = maxCoins;
        maxCoins += coinPrize;

        if (GameManager.current != null)
        {
            switch (state)
            {

                case 0:
                    GlobalVariable.SaveGlobalVariable("FreeGift");
                    GameManager.current.SavePlayerStats("lastFreeGift", System.DateTime.Now, 0, 0.0f);
                    // After 0.7 s, UpdateCoinsText repeats and adds one coin per call until it
                    // reaches maxCoins.
                    InvokeRepeating("UpdateCoinsText", 0.7f, 0.008f);
                    break;

                case 1:
                    // Moves the streak forward and saves it right away, so the next SetDailyReward
                    // shows cards starting at the next day.
                    IncDayinGame();
                    GameManager.current.SavePlayerStats("lastDailyGift", System.DateTime.Now, 0, 0.0f);
                    InvokeRepeating("UpdateCoinsText", 0.7f, 0.008f);
                    break;

            }
        }
    }

    void UpdateCoinsText()
    {
        if (valToAddCoins < maxCoins)
        {
            valToAddCoins += 1;
        }
        else
        {
            // Stops the repeating counter once it reaches the target, then waits 0.5 s before
            // showing the play button. The text is still set below, so it ends on the final total.
            CancelInvoke();
            Invoke("ShowPlay", 0.5f);
        }
        coinCountText.text = valToAddCoins.ToString();
    }


    void ShowPlay()
    {

        CancelInvoke();

        // This is the point where coins are actually credited, so later calls to GetMoneyBalance
        // include the prize.
        Storage.GiveMoney(coinPrize);

        // The freeGift flag from SetFreeGift or SetDailyReward picks the notification key and the
        // analytics label.
        if (freeGift)
        {

            GetValue.current.ElementSuccsessUsed();

            if (LocalPush.current != null)
            {
                LocalPush.current.ScheduleNotification("FreeGift");
            }

            if (DeltaDNAManager.current != null)
            {
                DeltaDNAManager.freeCoinsAwarded(coinPrize, Storage.GetMoneyBalance(), "Free gift");
            }

        }
        else
        {
            if (LocalPush.current != null)
            {
                LocalPush.current.ScheduleNotification("DailyReward");
            }

            if (DeltaDNAManager.current != null)
            {
                DeltaDNAManager.freeCoinsAwarded(coinPrize, Storage.GetMoneyBalance(), "Daily Reward");
            }
        }

        play.SetActive(true);
        AndroidBackButton.blockControl = false;

    }

    /// <summary>
    /// Returns to the last game menu and hides every gift element: box, daily cards, counters and
    /// play button.
    /// </summary>
    public void LoadGame()
    {

        GameManager.current.GetLastGameMenu();

        GuiManager.current.donateButton.SetActive(true);

        coinPart.SetActive(false);

        dailyGiftRaw.SetActive(false);

        play.SetActive(false);

        prizeCoinCount.SetActive(false);
        box.SetActive(false);
        box_daily.SetActive(false);

        if (GuiManager.current != null)
        {
            GuiManager.current.LoadGame();
        }

    }


    public void SetFreeGift()
    {

        freeGift = true;

        back.SetActive(true);

        box.SetActive(true);

        activate.SetActive(true);
        state = 0;

        // The free gift amount comes from GetValue.current.GetElement. ShowPlay later reports it
        // with ElementSuccsessUsed.
        coinPrize = GetValue.current.GetElement();
        prizeCoinCountText.text = coinPrize.ToString();

        box.SetActive(true);

    }

    public void SetDailyReward()
    {

        freeGift = false;

        state = 1;

        back.SetActive(true);

        activate.SetActive(true);

        // This may reset the streak to day 1 before the card values below are worked out.
        CheckDayInGame();

        box_daily.SetActive(true);

        // Each card i gets dailyRewardList[dayInGame + i], and indices past the end fall back to
        // the last entry. For example, with 7 entries, dayInGame 5 and 3 cards, the cards read
        // indices 5, 6 and 6.
        int[] rewardListRaw = new int[dailyRewardRaw.GetLength(0)];

        /* iterate over the full range of cards */
        for (int i = 0; i < rewardListRaw.GetLength(0); i++)
        {
            /* check to see if it's beyond the available array */
            if (dayInGame + i < dailyRewardList.GetLength(0))
            {
                rewardListRaw[i] = dailyRewardList[dayInGame + i];
            }
            else
            {
                /* if it's beyond, then select the last index and use that */
                rewardListRaw[i] = dailyRewardList[dailyRewardList.GetLength(0) - 1];
            }
        }
        // The first card is today's prize, so it becomes the amount that gets credited.
        coinPrize = rewardListRaw[0];

        // The firstStart guard makes the label shift and the font assignment happen only once. If
        // it were removed, every call would move the labels down by another 21 units.
        if (firstStart)
        {
            if (LanguageManager.current != null)
            {
                dailytext = LanguageManager.current.dailyReward;

                switch (LanguageManager.current.sysLanguage)
                {
                    // Russian keeps the label positions as they are. Every other language moves
                    // each card label down by 21 units.
                    case "Russian":

                        break;

                    default:
                        for (int i = 0; i < dailyRewardRaw.GetLength(0); i++)
                        {
                            Vector3 tPos = dailyRewardRaw[i].label.GetComponent<RectTransform>().localPosition;
                            tPos.y -= 21;
                            dailyRewardRaw[i].label.GetComponent<RectTransform>().localPosition = tPos;
                        }
                        break;
                }
            }

        }
        for (int i = 0; i < dailyRewardRaw.GetLength(0); i++)
        {
            // A label shows its day number (dayInGame + i) and the localized text. dailytext is
            // only set on the first call, so later calls reuse that text.
            dailyRewardRaw[i].label.text = (i + dayInGame) + " " + dailytext;

            if (firstStart)
            {
                dailyRewardRaw[i].label.font = LanguageManager.current.mainFont;
            }

            dailyRewardRaw[i].price.text = rewardListRaw[i].ToString();
        }
        dailyGiftRaw.SetActive(true);

        // to be sure
        prizeCoinCountText.text = coinPrize.ToString();

        firstStart = false;
        return;

    }




    void IncDayinGame()
    {
        dayInGame += 1;
        PlayerPrefs.SetInt("dayInGame", dayInGame);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The streak resets to day 1 and is saved when CheckTimer.current.Check returns true for the
    /// last daily gift time and the reset timer.
    /// </summary>
    void CheckDayInGame()
    {

        if (CheckTimer.current.Check(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardResetTimer))
        {
            dayInGame = 1;
            PlayerPrefs.SetInt("dayInGame", dayInGame);
            PlayerPrefs.Save();
        }

    }

}
