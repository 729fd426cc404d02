/*
 * Free gift card with a countdown. Once the free gift wait since lastFreeGift is over, it shows
 * the ready text at the saved layout and shows the button. Until then it shows the first text part
 * plus the time left, moves and widens the label, and hides the button. The check runs at Start
 * and again each time the app regains focus. Japanese uses an H:MM form with a localized suffix
 * from eventText; other languages use the "H M" letters.
 */
using UnityEngine;
using UnityEngine.UI;

public class EventScript2 : MonoBehaviour
{
	public Button _button;
    public Text _text;
    private string firstPartText;
    private string secondPartText = string.Empty;
    private int num;
    
	
	private Vector3 oldPos;
	private Vector2 oldSize;
	
	
	private string sysLanguage;

    void Start()
    { 
        _text.font = LanguageManager.current.mainFont;
		sysLanguage = LanguageManager.current.sysLanguage;
        switch (sysLanguage)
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
        // The name must begin with a digit or int.Parse throws; the digit selects the eventText
        // row and the state sent by Push.
        num = int.Parse(this.gameObject.name.Substring(0, 1));
		firstPartText = LanguageManager.current.eventText[num, 0];
        // Saved after the language shift, so the ready branch restores the shifted layout.
        oldPos = _text.GetComponent<RectTransform>().localPosition;
        oldSize = _text.GetComponent<RectTransform>().sizeDelta;
        CheckTimeToGo();
    }

    public void Push()
    {
        AudioManager.current.PlayButton();
        EventManager.current.ActivateEvent(num, 0);
    }

    private void CheckTimeToGo()
    {
        // This is the same timer check EventManager uses when choosing between event elements 2
        // and 6.
        if (CheckTimer.current.Check(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer()))
        {
            _text.text = LanguageManager.current.eventText[num, 2];
			_text.GetComponent<RectTransform>().localPosition = oldPos;
            _text.GetComponent<RectTransform>().sizeDelta = oldSize;
			// Shows the button again in case an earlier refresh hid it, as when focus returns
			// after the wait has ended.
			_button.gameObject.SetActive(true);
        }
        else
        {
			switch(sysLanguage)
			{
				case "Japanese":
				{
					var timeLeft = CheckTimer.current.GetTimeLeft(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer());
					// Within the last minute, the Japanese form shows "01" followed by the suffix
					// instead of a computed time.
					if(timeLeft.TotalMinutes <= 1)
					{
						secondPartText = "01" + LanguageManager.current.eventText[num,1];
						break;
					}
					// Hours and minutes are joined by a colon. For example, 2 h 5 min gives "2:05",
					// then the suffix.
					secondPartText = timeLeft.Hours.ToString() + ":" + timeLeft.Minutes.ToString("00") + LanguageManager.current.eventText[num,1];
				}			
				break;
				
				default:
				{				
				var timeLeft = CheckTimer.current.GetTimeLeft(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer());
				// The last minute reads "0H 1M"; otherwise 2 h 5 min reads "2H 5M", with no zero
				// padding and seconds dropped.
				if(timeLeft.TotalMinutes <= 1)
				{
					secondPartText = "0H 1M";
					break;
				}
				secondPartText = timeLeft.Hours + "H " + timeLeft.Minutes + "M";
				}
				break;
			}
			
			
            _text.text = firstPartText + secondPartText;
			switch(sysLanguage)
			{
				case "Japanese":
				// The countdown layout sets x to 0 and the width to 1400 at the current height,
				// and hides the button while the wait runs.
				_text.GetComponent<RectTransform>().localPosition = new Vector3(0, _text.GetComponent<RectTransform>().localPosition.y, _text.GetComponent<RectTransform>().localPosition.z);
				_text.GetComponent<RectTransform>().sizeDelta = new Vector2(1400, _text.GetComponent<RectTransform>().rect.height);
				_button.gameObject.SetActive(false);				
				break;
				default:
				_text.GetComponent<RectTransform>().localPosition = new Vector3(0, _text.GetComponent<RectTransform>().localPosition.y, _text.GetComponent<RectTransform>().localPosition.z);
				_text.GetComponent<RectTransform>().sizeDelta = new Vector2(1400, _text.GetComponent<RectTransform>().rect.height);
				_button.gameObject.SetActive(false);
				break;
			}			
        }
    }

    private void OnApplicationFocus(bool focusStatus)
    {
        // Refreshing on regained focus is the only refresh after Start, so the shown time stays
        // fixed while the app is in focus.
        if (focusStatus)
        {
            CheckTimeToGo();
        }
    }
}
