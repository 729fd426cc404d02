/*
 * Reminder window: Start fills its texts and registers with AndroidBackButton. Each button plays
 * the click, unregisters, and passes the choice to LocalPush, whose DestroyMainWin closes the
 * window. The Android back key counts as Later.
 */
using UnityEngine;
using UnityEngine.UI;

public class LocalPushWindow : MonoBehaviour {

	public Text textReminder;
	public Text textButton;

	// Use this for initialization
	void Start () {
		textReminder.text = LanguageManager.current.notificationReminderText;
		textButton.text = LanguageManager.current.notificationReminderButtonText;


		AndroidBackButton.current.AddWindow (this);

	}

	public void YesButton(){
		if (AudioManager.current != null) {
			AudioManager.current.PlayButton();
		}

		// The window unregisters before LocalPush closes it, so the back key won't reach a
		// destroyed window.
		AndroidBackButton.current.RemoveFromEscapeList (this);

		LocalPush.current.EnableNotification();
	}

	public void NoButton(){
		if (AudioManager.current != null) {
			AudioManager.current.PlayButton();
		}

		AndroidBackButton.current.RemoveFromEscapeList (this);

		LocalPush.current.DisableNotification ();
	}

	public void LaterButton(){
		if (AudioManager.current != null) {
			AudioManager.current.PlayButton();
		}

		AndroidBackButton.current.RemoveFromEscapeList (this);

		LocalPush.current.LaterNotification ();
	}

	public void EscapeClose(){
		LaterButton ();
	}
}
