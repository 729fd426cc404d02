using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The shop screen: its buttons, going back, and paying out what was bought or won.
/// </summary>
public class Shop : MonoBehaviour
{
    public static Shop current;
    public Button[] buttons;

    void Awake()
    {
        current = this;
    }

    public void Back()
    {
        gameObject.SetActive(false);
        GuiManager.current.ShowMenu(GameManager.current.GetLastGameMenu());
    }

    public void DisableControlBeforePurchase()
    {
        foreach (Button b in buttons)
        {
            b.interactable = false;
        }
    }

    public void EnableControlAfterPurchase()
    {
        foreach (Button b in buttons)
        {
            b.interactable = true;
        }
    }

    /// <summary>
    /// A purchase went through: the owned items are applied and the controls come back.
    /// </summary>
    public void ActivateItem()
    {
        Characters.current.RestoreAction();
        BonusShop.current.RestoreAction();
        EnableControlAfterPurchase();
    }

    /// <summary>
    /// A character won from the prize machine becomes owned and leaves the prize queue.
    /// </summary>
    public void GetFreeCharacter(int pos)
    {
        string purchaseName = Characters.current.GetCharPurchaseName(pos);
        Storage.AddItem(purchaseName, 1);
        Characters.current.PurchaceChar(pos);
        Characters.current.SaveChar(pos);
        PrizeMachine.current.RemoveFromArray(purchaseName);
        PrizePaid();
    }

    /// <summary>
    /// A timed bonus (one without a store product) starts; any other bonus pays its value in coins.
    /// </summary>
    public void GetBonus(int pos)
    {
        if (BonusShop.current.GetBonusPurchaseName(pos) == string.Empty)
        {
            BonusShop.current.SetPurchased(pos);
        }
        else
        {
            Storage.GiveMoney(BonusShop.current.GetBonusRewardValue(pos));
        }
        PrizePaid();
    }

    /// <summary>
    /// The prize machine's Back and Spin buttons and the back key come back for the next spin.
    /// </summary>
    void PrizePaid()
    {
        PrizeMachine.current.back.SetActive(true);
        PrizeMachine.current.prizeMachineActivateButton.SetActive(true);
        AndroidBackButton.blockControl = false;
    }
}
