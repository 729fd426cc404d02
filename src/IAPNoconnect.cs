/*
 * Tells the player in their language that there is no internet connection. Confirming or pressing
 * back plays a click and unregisters the window from back-button handling. It then lets the
 * purchase manager re-enable the shop's controls and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPNoconnect : MonoBehaviour {
	public Text _text;
	
	void Start() {
        AndroidBackButton.current.AddWindow(this);
        switch (LanguageManager.current.sysLanguage) {
		case "Russian":
            _text.text = "Нет подключения \n к интернету. \n Попробуйте позднее.";
			break;
		case "Japanese":
			// Japanese needs the shared main font to display its text.
			_text.font = LanguageManager.current.mainFont;
			_text.text = "接続されていません。後ほどお試しください。";
			break;
		case "English":
		default:
			_text.text = "No internet \n connection. \n Please try again.";
			break;
		}
	}

	public void YesButton() {
        if (AudioManager.current != null) { AudioManager.current.PlayButton(); }
        AndroidBackButton.current.RemoveFromEscapeList(this);
        if (IAPManager.current != null) { IAPManager.current.CancelBuying(); }
		Destroy(gameObject);
	}

	public void EscapeClose() {
		YesButton();
	}
}
