/*
 * Runs a two-step rating prompt: the first Yes or No press changes the message, and the second
 * press acts. No then Yes opens a feedback mail, Yes then Yes opens the store page, and No then No
 * or Yes then No closes the prompt. Every ending removes the window from the Android back-button
 * list and reports to StartRate, which destroys the window and records whether the app was rated.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateUs : MonoBehaviour
{
	public Text _text;
	
	public string mainText;
	public string noText;
	public string yesText;
	public string reminderText;
	
	bool firsNoClick;
	bool firsYesClick;
	bool yesClicked;
	bool noClicked;

	string mailSubject;
	string mailRecipient;
	string mailURL;
	string rateURL;

	void Start()
	{
		AndroidBackButton.current.AddWindow(this);

		rateURL = GlobalVariable.rateURL;
		mailRecipient = GlobalVariable.mailRecipient;
		// The subject is percent-encoded so spaces and symbols survive inside the mailto query
		// string.
		mailSubject = System.Uri.EscapeDataString(GlobalVariable.mailSubject);
		
		mailURL = "mailto:" + mailRecipient + "?subject=" + mailSubject;
		
		mainText = LanguageManager.current.rateMainText;
		noText = LanguageManager.current.rateNoText;
		yesText = LanguageManager.current.rateYesText;
		
		_text.text = mainText;
	}
	
	public void PressNo()
	{
		if (!firsNoClick)
		{
			if (!yesClicked)
			{
				_text.text = noText;
				firsNoClick = true;
				noClicked = true;
			}
			else
			{
				CloseWindow();
			}
		}
		else
		{
			CloseWindow();
		}		
	}

	public void PressYes()
	{
		if (!firsYesClick)
		{
			if (!noClicked)
			{
				_text.text = yesText;
				firsYesClick = true;

				yesClicked = true;
			}
			else
			{
				SendFeedback();
			}
		}
		else
		{
			RateAtAppStore();
		}
	}

	public void SendFeedback()
	{
		if (AudioManager.current != null)
		{
			AudioManager.current.PlayButton();
		}

		Application.OpenURL(mailURL);
		AndroidBackButton.current.RemoveFromEscapeList(this);
		
		// Passing 0 records a closed prompt without marking the app as rated, the same as
		// CloseWindow.
		StartRate.current.SaveRateTime(0);
	}

	public void RateAtAppStore()
	{
		if (AudioManager.current != null)
		{
			AudioManager.current.PlayButton();
		}
		
		if (DeltaDNAManager.current != null)
		{
			DeltaDNAManager.rateUs(Storage.GetMoneyBalance());
		}
		
		Application.OpenURL(rateURL);
		AndroidBackButton.current.RemoveFromEscapeList(this);

		// Passing 1 marks the app as rated, so StartRate stops counting game overs.
		StartRate.current.SaveRateTime(1);
	}
	
	public void CloseWindow()
	{
		if (AudioManager.current != null)
		{
			AudioManager.current.PlayButton();
		}
		
		AndroidBackButton.current.RemoveFromEscapeList(this);
		StartRate.current.SaveRateTime(0);
	}
	
	public void EscapeClose()
	{
		CloseWindow();
	}
}
