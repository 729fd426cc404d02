/*
 * Shows a localized waiting message while purchases are restored. Closing only plays a click and
 * destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPRestore : MonoBehaviour {
	public Text _text;
	
	void Start() {
        string shopName = "Google Play.";
        switch (LanguageManager.current.sysLanguage) {
		case "Russian":
            _text.text = "Подключение к \n" + shopName + "\n Пожалуйста подождите.";
			break;
		case "Japanese":
			_text.font = LanguageManager.current.mainFont;
			_text.text = "ストアに接続中、お待ちください。";
			break;
		case "English":
		default:
            _text.text = "Connecting to \n" + shopName + "\n Please wait.";
			break;
		}
	}

	/// <summary>
	/// Closing leaves the restore request running, and its completion callback can still fire
	/// afterwards.
	/// </summary>
	public void NoButton() {
        if (AudioManager.current != null) { AudioManager.current.PlayButton(); }
		Destroy(gameObject);
	}

	public void EscapeClose() {
		NoButton();
	}
}
