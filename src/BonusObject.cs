/*
 * A Unity ScriptableObject asset that holds one bonus item's data and has no behavior of its own.
 * It stores a base name, a purchase name, per-language names, descriptions and expiry labels, a
 * price, a reward amount, timing strings and shop state. Other classes read and write these fields
 * directly.
 */
using UnityEngine;
using System;

[Serializable]
public class BonusObject : ScriptableObject
{

    public string bonusName = string.Empty;
    public string bonusPurchaseName = string.Empty;

    public string bonusNameRUS = "Имя здесь";
    public string bonusNameENG = "Name Here";
    public string bonusNameES = "Name Here";
    public string bonusNameDE = "Name Here";
    public string bonusNameFR = "Name Here";
    public string bonusNameBR = "Name Here";
    public string bonusNameIT = "Name Here";
    public string bonusNameZH = "Name Here";
    public string bonusNameJP = "Name Here";

    /// <summary>
    /// The price is kept as a string, not a number, so any code that does arithmetic with it has to
    /// parse it first.
    /// </summary>
    public string priceInShop = string.Empty;

    public string path = "Bonus/";
    [Multiline]
    public string description = "Add";
    [Multiline]
    public string descriptionRUS = "Добавляет";
    [Multiline]
    public string descriptionENG = "Add";
    [Multiline]
    public string descriptionES = "Add";
    [Multiline]
    public string descriptionDE = "Add";
    [Multiline]
    public string descriptionFR = "Add";
    [Multiline]
    public string descriptionBR = "Add";
    [Multiline]
    public string descriptionIT = "Add";
    [Multiline]
    public string descriptionZH = "Add";
    [Multiline]
    public string descriptionJP = "Add";

    /// <summary>
    /// The reward amount is kept as an int, unlike the string price above.
    /// </summary>
    public int rewardValue;

    /// <summary>
    /// The added date and the time left are strings, while the duration is an int. The code here
    /// does no conversion between them.
    /// </summary>
    public string addedDate = string.Empty;
    public int duration;
    public string timeLeft = string.Empty;
    public string timeLeftText = string.Empty;
    public string timeLeftTextRUS = "Истекает через:";
    public string timeLeftTextENG = "Expiers in:";
    public string timeLeftTextES = "Expiers in:";
    public string timeLeftTextDE = "Expiers in:";
    public string timeLeftTextFR = "Expiers in:";
    public string timeLeftTextBR = "Expiers in:";
    public string timeLeftTextIT = "Expiers in:";
    public string timeLeftTextZH = "Expiers in:";
    public string timeLeftTextJP = "Expiers in:";

    public bool avalibleInShop = true;

    public bool purchased = false;
    /// <summary>
    /// PrizeMachine stores this as the code "b" plus pos. It restores the bonus with
    /// BonusShop.current.GetObjectByPosition and passes pos to Shop.current.GetBonus, so pos must
    /// match the shop's index for this bonus.
    /// </summary>
    public int pos = -1;

}
