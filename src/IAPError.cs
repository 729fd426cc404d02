/*
 * Shows a localized purchase-failure notice and registers it for back-button closing. Confirming
 * plays a click, unregisters the window and destroys it.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPError : MonoBehaviour {
	public Text _text;
	
	void Start() {
        AndroidBackButton.current.AddWindow(this);
        switch (LanguageManager.current.sysLanguage) {
		case "Russian":
            _text.text = "Ошибка подключения. \n Попробуйте позднее.";
			break;
		// Every language other than Russian, including Japanese, gets the English text.
		case "English":
		default:
			_text.text = "Unable \n to make purchase. \n Please try again.";
			break;
		}
	}

    public void YesButton() {
        if (AudioManager.current != null) { AudioManager.current.PlayButton(); }
        AndroidBackButton.current.RemoveFromEscapeList(this);
        Destroy(gameObject);
	}

	public void EscapeClose() {
        YesButton();
	}
}
