/*
 * Runs a paid prize machine that awards the first entry of an ordered prize queue. Each entry is a
 * character or a bonus. The queue is saved to PlayerPrefs as codes, "c" plus a character position
 * or "b" plus a bonus position. Start rebuilds the queue from those codes. Activate charges the
 * cost and plays the animation, then Deactivate shows the prize 0.5 s later. Bonus entries are
 * taken off the front unless they are the last one left. Character entries stay in the queue until
 * RemoveFromArray removes them by purchase name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Holds one queue entry. Code that reads it checks characters first, so an entry with both fields
/// set is treated as a character.
/// </summary>
[System.Serializable]
public class PrizeMachineList
{

    public CharacterObject characters;
    public BonusObject bonus;

}

public class PrizeMachine : MonoBehaviour
{

    public static PrizeMachine current;

    public Animator anim;

    public GameObject boxEmitter;
    public GameObject prizeMachine;
    public GameObject prizeMachineActivateButton;
    public GameObject back;


    public List<PrizeMachineList> prizeMachineList;

    public string[] prizeMachineListString;


    /// <summary>
    /// When the current version is higher than the saved one, Start deletes the saved queue. The
    /// inspector-assigned list is then used and saved again. For example, a saved version of 0 and
    /// a current version of 1 triggers the delete.
    /// </summary>
    int prizemachineLastVersion;
    int prizemachineCurrentVersion = 1;

    void Awake()
    {

        current = this;

        if (PlayerPrefs.HasKey("prizemachineLastVersion"))
        {
            prizemachineLastVersion = PlayerPrefs.GetInt("prizemachineLastVersion");
        }
        else
        {
            prizemachineLastVersion = 0;

        }
    }

    void Start()
    {

        if (prizemachineCurrentVersion > prizemachineLastVersion)
        {
            prizemachineLastVersion = prizemachineCurrentVersion;

            PlayerPrefs.SetInt("prizemachineLastVersion", prizemachineLastVersion);
            PlayerPrefs.Save();

            PlayerPrefs.DeleteKey("prizeMachineListString");
            Debug.Log("Deleting keys");

        }

        // RestoreAction runs before the saved queue is loaded, so it only removes purchased
        // characters from the inspector list. When saved codes exist, that list is cleared and
        // rebuilt below.
        List<string> plst = new List<string>(Characters.current.GetCharPurchaseList());

        for (int i = 0; i < plst.Count; i++)
        {
            RestoreAction(plst[i]);
        }

        if (PlayerPrefs.HasKey("prizeMachineListString"))
        {

            prizeMachineListString = PlayerPrefsX.GetStringArray("prizeMachineListString");
            prizeMachineList.Clear();

            for (int k = 0; k < prizeMachineListString.Length; k++)
            {

                string saved = prizeMachineListString[k];
                PrizeMachineList entry = new PrizeMachineList();

                // For example, "c12" gives the substring "12", which looks up the character at
                // position 12. Character codes whose lookup returns null are skipped, but bonus
                // entries are added whatever their lookup returns.
                if (saved.StartsWith("c"))
                {

                    int num = int.Parse(saved.Substring(1, saved.Length - 1));
                    entry.characters = Characters.current.GetObjectByPosition(num);
                    if (entry.characters != null)
                    {
                        prizeMachineList.Add(entry);
                    }


                }
                else
                if (saved.StartsWith("b"))
                {

                    int num = int.Parse(saved.Substring(1, saved.Length - 1));
                    entry.bonus = BonusShop.current.GetObjectByPosition(num);

                    prizeMachineList.Add(entry);
                }
            }
            // Saving again after the rebuild rewrites the stored codes, leaving out characters
            // that could not be found.
            SavePrizeMachineList();
        }
        else
        {
            // On the first run, or after a version reset, the inspector list is written as the
            // initial queue.
            SavePrizeMachineList();
        }

        string tstr = string.Empty;
        for (int i = 0; i < prizeMachineList.Count; i++)
        {
            if (prizeMachineList[i].characters != null)
            {
                tstr += prizeMachineList[i].characters.characterName + "\n";
            }
            else
            if (prizeMachineList[i].bonus != null)
            {
                tstr += prizeMachineList[i].bonus.bonusName + "\n";
            }

        }
        Debug.Log("PrizeMachine::Start" + "  " + prizeMachineList.Count + "\n" + tstr);

    }

    public void Activate()
    {
        AndroidBackButton.blockControl = true;

        back.SetActive(false);

        // The prize cost is taken when the machine starts, before any prize is decided.
        Storage.TakeMoney(GlobalVariable.PrizeMachineCost);
        prizeMachineActivateButton.SetActive(false);

        if (AudioManager.current != null)
        {
            AudioManager.current.PlayPrizeMachineSound();
        }

        // Restarts the "prizedevise" state from normalized time 0. The layer argument -1 lets
        // Unity pick the layer.
        anim.Play("prizedevise", -1, 0.0f);

    }

    public void Deactivate()
    {
        boxEmitter.SetActive(true);

        anim.Stop();

        prizeMachine.SetActive(false);
        Invoke("ShowPrize", 0.5f);
    }


    /// <summary>
    /// Only element 0 of the queue is awarded.
    /// </summary>
    void ShowPrize()
    {

        CancelInvoke();

        if (prizeMachineList[0].characters != null)
        {

            Debug.Log("Reward " + prizeMachineList[0].characters.purchaseName);

            if (DeltaDNAManager.current != null)
            {
                DeltaDNAManager.winPrize(prizeMachineList[0].characters.purchaseName, 1);
            }

            Shop.current.GetFreeCharacter(prizeMachineList[0].characters.pos);

        }
        else
            if (prizeMachineList[0].bonus != null)
        {

            if (DeltaDNAManager.current != null)
            {
                DeltaDNAManager.winPrize(prizeMachineList[0].bonus.bonusPurchaseName, 1);
            }

            // pos is read before the RemoveAt call below, because that call discards this entry.
            int pos = prizeMachineList[0].bonus.pos;

            // The last remaining bonus is never removed, so every later spin awards that same
            // bonus again.
            if (prizeMachineList.Count > 1)
            {
                prizeMachineList.RemoveAt(0);
                SavePrizeMachineList();
            }

            ActivateBonus(pos);
        }

        boxEmitter.SetActive(false);
        prizeMachine.SetActive(true);

    }

    void ActivateBonus(int val)
    {
        Shop.current.GetBonus(val);
    }

    public void PlayButtonSound()
    {
        if (AudioManager.current != null)
        {
            AudioManager.current.PlayButton();
        }
    }

    /// <summary>
    /// Removes the first character entry whose purchase name matches and saves the queue. Bonus
    /// entries are never matched, and a name with no match leaves the queue unchanged.
    /// </summary>
    public void RemoveFromArray(string nm)
    {
        int tnum = -1;
        for (int i = 0; i < prizeMachineList.Count; i++)
        {
            if (prizeMachineList[i].characters != null)
            {
                if (prizeMachineList[i].characters.purchaseName == nm)
                {
                    tnum = i;
                    break;
                }
            }
        }
        if (tnum >= 0)
        {
            prizeMachineList.RemoveAt(tnum);
            SavePrizeMachineList();
        }
    }


    /// <summary>
    /// Uses the same matching as RemoveFromArray, but logs the removal and does not save, because
    /// Start saves later.
    /// </summary>
    public void RestoreAction(string nm)
    {
        int tnum = -1;
        for (int i = 0; i < prizeMachineList.Count; i++)
        {
            if (prizeMachineList[i].characters != null)
            {
                if (prizeMachineList[i].characters.purchaseName == nm)
                {
                    tnum = i;
                    break;
                }
            }
        }
        if (tnum >= 0)
        {
            Debug.Log("prizeMachineList.RemoveAt " + prizeMachineList[tnum].characters.characterName);
            prizeMachineList.RemoveAt(tnum);
        }
    }


    public void SavePrizeMachineList()
    {

        // An entry with neither field set leaves a null slot in the saved string array.
        prizeMachineListString = new string[prizeMachineList.Count];

        for (int n = 0; n < prizeMachineList.Count; n++)
        {

            if (prizeMachineList[n].characters != null)
            {
                prizeMachineListString[n] = "c" + prizeMachineList[n].characters.pos;
            }
            else
                if (prizeMachineList[n].bonus != null)
            {
                prizeMachineListString[n] = "b" + prizeMachineList[n].bonus.pos;
            }
        }

        PlayerPrefsX.SetStringArray("prizeMachineListString", prizeMachineListString);
    }

}
