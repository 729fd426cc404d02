/*
 * Shows a localized "connecting, please wait" message and, if the purchase manager exists, asks it
 * half a second later to start buying the item chosen earlier. Closing the window by button or
 * back key plays a click, lets the shop re-enable its controls and destroys the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class IAPConnect : MonoBehaviour {
    public Text _text;

    void Start() {
        string shopName = "Google Play.";
        switch (LanguageManager.current.sysLanguage) {
            case "Russian":
                _text.text = "Подключение к \n" + shopName + "\n Пожалуйста подождите.";
                break;
            case "Japanese":
                // Japanese text needs the shared main font; the other branches keep the text's own
                // font.
                _text.font = LanguageManager.current.mainFont;
                _text.text = "ストアに接続中、お待ちください。";
                break;
            case "English":
            default:
                _text.text = "Connecting to \n" + shopName + "\n Please wait.";
                break;
        }
        // Invoke finds Proceed by name, so renaming that method stops the delayed call without any
        // error.
        if (IAPManager.current != null) { Invoke("Proceed", 0.5f); }
    }

    void Proceed() {
        IAPManager.current.ProceedBuyMyItem();
    }

    public void NoButton() {
        if (AudioManager.current != null) { AudioManager.current.PlayButton(); }
        if (IAPManager.current != null) { IAPManager.current.CancelBuying(); }
        Destroy(gameObject);
    }

    public void EscapeClose() {
        NoButton();
    }
}
