/*
 * Shows the daily reward card. Once the wait since GameManager.current.lastDailyGift is over, it
 * shows the ready text at its saved layout; until then it shows the first text part plus a
 * countdown on a widened label. Start reads the language, the name digit and the base layout, then
 * refreshes. The refresh runs again each time the app regains focus, so the countdown doesn't tick
 * while the app stays in focus.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyEventTimer : MonoBehaviour
{

	public Text _text;
	private string secondPartText = string.Empty;
	private string firstPartText;
	private int num;
	
	
	private Vector3 oldPos;
	private Vector2 oldSize;
	
	
	private string sysLanguage;

	void Start()
	{
		_text.font = LanguageManager.current.mainFont;
		sysLanguage = LanguageManager.current.sysLanguage;
		// The listed languages keep the label where it is, while English and any unlisted language
		// move it down by 21 units.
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
		// The first character of the GameObject name must be a digit or int.Parse throws; it picks
		// the eventText row and the state passed to ActivateEvent.
		num = int.Parse(this.gameObject.name.Substring(0, 1));
		firstPartText = LanguageManager.current.eventText[num, 0];
		// Captured after the shift above, so the ready branch restores the shifted layout, not the
		// prefab's.
		oldPos = _text.GetComponent<RectTransform>().localPosition;
		  oldSize = _text.GetComponent<RectTransform>().sizeDelta;
		CheckTimeToGo();
	}

	public void Push()
	{
		AudioManager.current.PlayButton();
		EventManager.current.ActivateEvent(num,0);
	}

	private void CheckTimeToGo()
	{
		
		if (CheckTimer.current.Check(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer))
		{
			_text.text = LanguageManager.current.eventText[num, 2];
			_text.GetComponent<RectTransform>().localPosition = oldPos;
			  _text.GetComponent<RectTransform>().sizeDelta = oldSize;
		}
		else
		{
			
			switch(sysLanguage)
			{
				
				case "Japanese":
				{
					var timeLeft = CheckTimer.current.GetTimeLeft(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer);
					// Within the last minute the label reads "0H 1M"; the break leaves the switch.
					if(timeLeft.TotalMinutes <= 1)
					{
						secondPartText = "0H 1M";
						break;
					}
					secondPartText = timeLeft.Hours  + "H " + timeLeft.Minutes  + "M";
				}
				break;

				default:
				{
			// Hours and Minutes are TimeSpan components with seconds dropped: 2 h 5 min 40 s reads
			// "2H 5M". Outside Japanese, a line break puts it below the first part.
			var timeLeft = CheckTimer.current.GetTimeLeft(GameManager.current.lastDailyGift, GlobalVariable.DailyRewardWaitTimer);
			if(timeLeft.TotalMinutes <= 1)
			{
				secondPartText = "\n0H 1M";
				break;
			}
			secondPartText = "\n" + timeLeft.Hours  + "H " + timeLeft.Minutes  + "M";
				}
				break;				
			}
			
			
			
			_text.text = firstPartText + secondPartText;
			switch(sysLanguage)
			{
				case "Japanese":
				// The countdown layout sets x to 120 and the width to 1400 at the current height;
				// the ready branch undoes both.
				_text.GetComponent<RectTransform>().localPosition = new Vector3(120, _text.GetComponent<RectTransform>().localPosition.y, _text.GetComponent<RectTransform>().localPosition.z);
				_text.GetComponent<RectTransform>().sizeDelta = new Vector2(1400, _text.GetComponent<RectTransform>().rect.height);				
				break;
				default:
				_text.GetComponent<RectTransform>().localPosition = new Vector3(120, _text.GetComponent<RectTransform>().localPosition.y, _text.GetComponent<RectTransform>().localPosition.z);
				_text.GetComponent<RectTransform>().sizeDelta = new Vector2(1400, _text.GetComponent<RectTransform>().rect.height);				
				break;
			}
		}
	}

	private void OnApplicationFocus(bool focusStatus)
	{
		if (focusStatus)
		{
			CheckTimeToGo();			
		}
	}
}
