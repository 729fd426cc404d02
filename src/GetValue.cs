using UnityEngine;

/// <summary>
/// Walks GlobalVariable.FreeGift: each free gift pays the current entry, and a paid gift moves on
/// to the next one, stopping at the last.
/// </summary>
public class GetValue : MonoBehaviour
{
    public static GetValue current;

    int position;

    void Awake()
    {
        current = this;
        position = PlayerPrefs.GetInt("freeGiftPosition", 0);
    }

    public int GetElement()
    {
        return GlobalVariable.FreeGift[position];
    }

    public void ElementSuccsessUsed()
    {
        if (position < GlobalVariable.FreeGift.Length - 1)
        {
            position++;
            PlayerPrefs.SetInt("freeGiftPosition", position);
            PlayerPrefs.Save();
        }
    }
}
