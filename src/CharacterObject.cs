/*
 * A ScriptableObject asset that holds one character's shop data: names in several languages, a
 * purchase name, asset path strings, ownership flags, a cost and a position index.
 */
using System;
using UnityEngine;

[Serializable]
public class CharacterObject : ScriptableObject
{
    public string characterName = "Character name";

    public string characterNameRUS = "Имя здесь";
    public string characterNameENG = "Name Here";
    public string characterNameES = "Name Here";
    public string characterNameDE = "Name Here";
    public string characterNameFR = "Name Here";
    public string characterNameBR = "Name Here";
    public string characterNameIT = "Name Here";
    public string characterNameZH = "Name Here";
    public string characterNameJP = "Name Here";

    /// <summary>
    /// PrizeMachine.RemoveFromArray and RestoreAction find prize entries by comparing this value
    /// exactly.
    /// </summary>
    public string purchaseName = "Character name";
    public string description;

    public string path;
    public string shop;
    public string skin;

    public bool purchased;
    public bool rented;

    public string cost = "0";
    /// <summary>
    /// PrizeMachine saves this as "c" plus pos and awards it through
    /// Shop.current.GetFreeCharacter(pos).
    /// </summary>
    public int pos;

}
