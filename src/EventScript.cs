/*
 * Event card with fixed text. Start applies the language font and offset, reads the digit that
 * begins the GameObject name, and joins the first two eventText entries of that row into the
 * label. Push plays the button sound and passes that digit to EventManager.current.ActivateEvent.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventScript : MonoBehaviour
{
	public Button _button;
    public Text _text;
    private string firstPartText;
    private string secondPartText;
    private int num;

    void Start()
    {
        _text.font = LanguageManager.current.mainFont;
        // English and unlisted languages move the label down 21 units; the listed ones leave it
        // where it is.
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
        // Throws if the GameObject name doesn't start with a digit; the digit picks the eventText
        // row.
        num = int.Parse(this.gameObject.name.Substring(0, 1));
        firstPartText = LanguageManager.current.eventText[num, 0];
        secondPartText = LanguageManager.current.eventText[num, 1];
        _text.font = LanguageManager.current.mainFont;
        _text.text = firstPartText + secondPartText;
    }


    public void Push()
    {
        AudioManager.current.PlayButton();
        EventManager.current.ActivateEvent(num, 0);
    }
}
