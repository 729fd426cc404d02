/*
 * Free gift countdown label with no button of its own. Once the wait since lastFreeGift is over,
 * it shows the ready text at the saved layout; until then it shows the first text part plus the
 * time left in "H M" form at a widened layout. It refreshes at Start and whenever the app regains
 * focus, and Push sends the name digit to EventManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class FreeGiftTimer : MonoBehaviour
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
		// English and unlisted languages shift the label 21 units down before the base layout is
		// saved below.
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
		// Requires the GameObject name to start with a digit, or int.Parse throws.
		num = int.Parse(this.gameObject.name.Substring(0, 1));
		firstPartText = LanguageManager.current.eventText[num, 0];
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
		if (CheckTimer.current.Check(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer()))
		{
			_text.text = LanguageManager.current.eventText[num, 2];
			_text.GetComponent<RectTransform>().localPosition = oldPos;
			  _text.GetComponent<RectTransform>().sizeDelta = oldSize;
		}
		else
		{
			var timeLeft = CheckTimer.current.GetTimeLeft(GameManager.current.lastFreeGift, GlobalVariable.GetFreeGiftWaitTimer());
			// Under a minute the label shows "0H 1M"; otherwise 1 h 30 min 10 s reads "1H 30M".
			if(timeLeft.TotalMinutes <= 1)
			{
				secondPartText = "0H 1M";
			}
			else
			{
				secondPartText = timeLeft.Hours  + "H " + timeLeft.Minutes  + "M";
			}
			_text.text = firstPartText + secondPartText;
			// Every language takes the default branch, which sets x to 120 and the width to 1400
			// at the current height; the ready branch undoes both.
			switch(sysLanguage)
			{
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
