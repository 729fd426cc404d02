/*
 * Shows a localized thank-you with the rewarded-video coin amount. Confirming credits those coins
 * and reports the award to analytics when that manager exists. The GUI then resumes the game at
 * the gift reward point, and the window is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardedVideo : MonoBehaviour {
	public Text _text;
	private int value;
	
	void Start() {
        AndroidBackButton.current.AddWindow(this);
        // The amount is read once so that the displayed number and the credited coins match. Later
        // changes to the global value do not affect this window.
        value = GlobalVariable.EventRewardedVideoValue;
        switch (LanguageManager.current.sysLanguage) {
		case "Russian":
			_text.text = "Спасибо! \n Держите "+value+" монет!";
			break;
		case "Japanese":
			_text.font = LanguageManager.current.mainFont;
			_text.text = "見てくれて有難う！\n"+value+"コインを獲得！";
			break;
		case "English":
		default:
			_text.text = "Thanks for watching! \n You’ve been \n rewarded "+value+" coins!";
			break;
		}
	}

	public void YesButton() {
		if (AudioManager.current!=null) {AudioManager.current.PlayButton();}
        AndroidBackButton.current.RemoveFromEscapeList(this);
        Storage.GiveMoney(value);
        if (DeltaDNAManager.current != null) { DeltaDNAManager.videoRewardAwarded("Coins", "COINS", value, DayInGame.FullDayInGame, Storage.GetMoneyBalance(), GameManager.current.currentLevel); }
        GuiManager.current.ContinueGameAfterRewarded(AdsManager.VideoRewardPoint.Gift);
		Destroy(gameObject);
	}

	public void EscapeClose() {
		YesButton();
	}
}
