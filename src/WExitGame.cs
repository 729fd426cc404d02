/*
 * Quit confirmation window. Start registers it with the back-button handler and picks the prompt
 * by system language, using English by default. No or the back key closes it; Yes quits the app.
 */
using UnityEngine;
using UnityEngine.UI;

public class WExitGame : MonoBehaviour {

	public Text _text;
	// Use this for initialization
	void Start () {

		AndroidBackButton.current.AddWindow (this);

		switch (LanguageManager.current.sysLanguage) {

		case "Russian":
			_text.text = "Ты бросишь кота на съедение зомби?";
			    break;

			case "Japanese":
			_text.font = LanguageManager.current.mainFont;
			_text.text = "ゾンビにあなたの猫を食べさせますか？";
			break;

		default:
			_text.text = "Will you let the zombies eat the cat?";
			break;
		}
		
	}

	public void NoButton(){

		if (AudioManager.current != null) {
			AudioManager.current.PlayButton ();
		}

		// The window unregisters before it is destroyed, so the back-key list never holds a
		// destroyed window.
		AndroidBackButton.current.RemoveFromEscapeList (this);

		Destroy (gameObject);

	}

	public void YesButton(){

		Application.Quit ();

	}

	public void EscapeClose(){
		NoButton ();
	}

}
