/*
 * Prize machine card: shows how much money is still missing for GlobalVariable.PrizeMachineCost
 * and disables its button, or shows the ready text once the balance is enough. Values are read
 * once in Start, so the card reflects the balance at the time it was spawned. EventManager spawns
 * it again on each enable.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventScript1 : MonoBehaviour
{
	public Button _button;
    public Text _text;
    private int goal;
    private string firstPartText;
    private string secondPartText;
    private int num;

    void Start()
    {
        _text.font = LanguageManager.current.mainFont;
        switch (LanguageManager.current.sysLanguage)
        {
            case "Russian":
            case "Spanish":
            case "German":
            case "French":
            case "Portuguese":
            case "Italian":
            case "Japanese":
                break;
            case "English":
                _text.GetComponent<RectTransform>().localPosition = new Vector3(_text.GetComponent<RectTransform>().localPosition.x, _text.GetComponent<RectTransform>().localPosition.y - 21, _text.GetComponent<RectTransform>().localPosition.z);
                break;
            default:
                _text.GetComponent<RectTransform>().localPosition = new Vector3(_text.GetComponent<RectTransform>().localPosition.x, _text.GetComponent<RectTransform>().localPosition.y - 21, _text.GetComponent<RectTransform>().localPosition.z);
                break;
        }
        goal = GlobalVariable.PrizeMachineCost;
        num = int.Parse(this.gameObject.name.Substring(0, 1));
        firstPartText = LanguageManager.current.eventText[num, 0];
        secondPartText = LanguageManager.current.eventText[num, 1];
        // Example: cost 500 and balance 320 give 180, shown between the two text parts. A balance
        // of 500 or more gives 0 or less and the ready text.
        var difference = goal - Storage.GetMoneyBalance();
        if (difference <= 0)
        {
            _text.text = LanguageManager.current.eventText[num, 2];
        }
        else
        {
            _text.text = firstPartText + difference + secondPartText;
            // The ready branch leaves interactable alone, so the button keeps its prefab setting
            // there.
            _button.interactable = false;
        }

    }


    public void Push()
    {
        AudioManager.current.PlayButton();
        EventManager.current.ActivateEvent(num, 0);
    }

}
