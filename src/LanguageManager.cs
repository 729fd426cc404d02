/*
 * Picks one UI language when the game starts and fills public fields with that language's font,
 * label sprites and strings, which other scripts read through the static current reference. Awake
 * keeps the first instance alive across scenes and reads the device language as an enum name. Any
 * inspector entry flagged force can replace that name, and Awake then dispatches on the result to
 * exactly one Set method. Each Set method loads assets from Resources paths ending in a language
 * suffix and writes the same text fields, so the method that ran decides every value. A name with
 * no matching case, including Unknown, falls back to English.
 */
using UnityEngine;

public class LanguageManager : MonoBehaviour {
	//MISC GAME ART
	public static LanguageManager current;
	/// <summary>
	/// Starts as the device language's enum name, may be replaced by a forced entry, and is the
	/// value both the switch in Awake and GetLanguage use. It can hold a name with no case below,
	/// such as a Chinese variant; English assets are then loaded but this field keeps that name.
	/// </summary>
	public string sysLanguage;
	/// <summary>
	/// Each entry whose force flag is set supplies a name that is matched against the switch cases.
	/// It must be spelled like a SystemLanguage name, for example "German", to select anything
	/// other than English.
	/// </summary>
	public SysLanguage[] forceLanguage;
	/// <summary>
	/// Loaded with Resources.Load and cast with as, so it is null if the path holds no asset or the
	/// asset there is not a Font.
	/// </summary>
	public Font mainFont;
	/// <summary>
	/// These three arrays come from Resources.LoadAll, which returns every Sprite found under the
	/// path, such as each slice of a sliced sheet. Their count and order therefore depend on the
	/// imported assets, not on this code.
	/// </summary>
	public Sprite[] noAds;
	public Sprite[] restoreIAPS;
	public Sprite[] howToPlay;
	/// <summary>
	/// The single sprites from here down come from Resources.Load&lt;Sprite&gt;, and each one is
	/// null if no sprite exists at that language's path.
	/// </summary>
	public Sprite continueImage;
	public Sprite levelImage;
	public Sprite saveProgressImage;
	public Sprite mainLogo;
	public Sprite GOmainWinBestText;
	public Sprite GOmainWorldBestText;
	/// <summary>
	/// In every Set method LevelCompleteText1 gets the level_complete asset and LevelCompleteText2
	/// gets the complete_complete asset. The same pairing applies to the two NewBestScore sprites.
	/// </summary>
	public Sprite LevelCompleteText1;
	public Sprite LevelCompleteText2;
	public Sprite NewBestScoreText1;
	public Sprite NewBestScoreText2;

	//EVENTS
	public string[,] eventText = new string[8,3];

	//DAILY REWARD
	public string dailyReward;

	//RATE US
	public string rateMainText;
	/// <summary>
	/// The \n sequences inside the rate strings are on-screen line breaks, so changing the wording
	/// also changes the layout of the prompt.
	/// </summary>
	public string rateNoText;
	public string rateYesText;

	//SHARE TEXT
	public string shareText1;
	public string shareText2;

	//INTRO SCREEN
	public string IntroLoadingText;
	/// <summary>
	/// The Japanese setup reuses the English wording for both intro strings.
	/// </summary>
	public string IntroSkipText;

	//NOTIFICATION STRINGS
	public string notificationReminderText;
	/// <summary>
	/// This pair holds the question and the button label of the reminder prompt. Several languages
	/// wrap them with \n.
	/// </summary>
	public string notificationReminderButtonText;

	/// <summary>
	/// Each notification kind has a plain text and a Day variant. The Day text is phrased as a
	/// follow-up asking whether the player still wants the reward.
	/// </summary>
	public string notificationFreeGiftText;
	public string notificationFreeGiftTextDay;

	/// <summary>
	/// The daily reward notifications follow the same plain and Day pattern as the free gift pair
	/// above.
	/// </summary>
	public string notificationDailyRewardText;
	public string notificationDailyRewardTextDay;

	//SET LANGUAGE
	void Awake () {
		//SINGLETON
		if (current == null){
			// The first LanguageManager to wake claims the static slot. Every later read of
			// LanguageManager.current reaches this instance and its loaded texts.
			current = this;
			// Keeps this object and the assets it holds alive across scene loads, so later scenes
			// reuse the loaded language instead of choosing again.
			DontDestroyOnLoad(gameObject);
		}
		else {
			// A second LanguageManager, such as one in a scene loaded again, removes its own
			// GameObject. Unity performs Destroy after the current update rather than immediately,
			// so the rest of this Awake still executes for this instance, but it never becomes
			// current.
			Destroy(gameObject);
		}

		// Turns the SystemLanguage enum into its name, so SystemLanguage.French becomes "French".
		// The switch below compares against these exact names.
		sysLanguage = Application.systemLanguage.ToString();

		// The forced choice replaces the device language, so it runs after the device language is
		// read. It has no break, which means every flagged entry overwrites the one before it.
		for(int i=0; i < forceLanguage.GetLength(0); i++){
			if(forceLanguage[i].force == true){
				sysLanguage = forceLanguage[i].sysLanguage;
			}
		}
		 

		// Worked case: a Portuguese device with no forced entry gives "Portuguese", which runs
		// SetPortuguese and loads the _BR assets. A device set to Korean gives "Korean", matches
		// no case, and loads English.
		switch (sysLanguage) {
		case "Russian":
			SetRussian();
			break;
		case "English":
			SetEnglish();
			break;
		case "Spanish":
			SetSpain (); 
			break;
		case "German":
			SetGerman();
			break;
		case "French":
			SetFrench();
			break;
		case "Portuguese":
			SetPortuguese();
			break;
		case "Italian":
			SetItalian();
			break;
		case "Japanese":
			SetJapanese();
			break;
		// Unknown is the SystemLanguage name Unity reports when it cannot determine the device
		// language. It maps to English, the same as the default case.
		case "Unknown":
			SetEnglish();
			break;
		default:
			SetEnglish();
			break;
		}
	}

	//PUBLIC GET LANGUAGE
	public string GetLanguage(){
		// Returns the chosen name, not the language whose assets were loaded. The two can differ,
		// for example "Chinese" while English text is shown.
		return sysLanguage;
	}

	/// <summary>
	/// Fills every localized field for Russian. Because Awake runs only one Set method, any field a
	/// method does not write keeps its inspector or default value.
	/// </summary>
	void SetRussian() {	
		// The font path is relative to a Resources folder and has no file extension. German,
		// French, Spanish, Italian and Portuguese load this same font.
		mainFont = Resources.Load("Fonts/RusDoich") as Font;

		// Sprite paths follow label/<name>_<suffix>, with RU as the suffix here. A new language
		// needs every one of these assets under its own suffix, plus a Set method and a switch
		// case.
		noAds = Resources.LoadAll<Sprite>("label/remove_ads_RU");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_RU");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_RU");
		continueImage = Resources.Load<Sprite>("label/continue_RU");
		levelImage = Resources.Load<Sprite>("label/level_RU");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_RU");
		mainLogo = Resources.Load<Sprite>("label/logo_RU");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_RU");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_RU");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_RU");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_RU");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_RU");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_RU");

		// Each eventText row is a separate message with three columns: a lead-in, a trailing text
		// and a short title. Where the first two columns read as a sentence split around a number,
		// the value goes between them.
		eventText [0, 0] = "Бесплатные монеты";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		// Row 1 reads as a count of coins still needed, with the number placed between column 0
		// and column 1.
		eventText [1, 0] = "Всего ";
		eventText [1, 1] = " монет до подарка";
		eventText [1, 2] = "Выиграй приз";
		
		eventText [2, 0] = "Бесплатный подарок через ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Бесплатный подарок";

		eventText [3, 0] = "Ежедневный подарок через ";
		eventText [3, 1] = "";
		eventText [3, 2] = "Ежедневный подарок";

		// The \n splits the skip-level label over two lines.
		eventText [5, 0] = "Пропустить уровень\nи сохранить";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Следующий подарок ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Бесплатный подарок";
		
		eventText [7, 0] = "Ежедневный подарок через ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Ежедневный подарок";

		// This text follows a count of days. It has no leading space, so any gap must come from
		// where it is joined.
		dailyReward = "дней в игре!";

		rateMainText = "Нравится игра?";
		rateNoText = "Напишите нам \n что не так \n и мы поправим.";
		rateYesText = "Поставите игре \n звездочек?";

		shareText1 = "Мой рекорд ";
		shareText2 = " Поверьте, это очень много! #ZCMC @ixrizo @dorverel ";

		IntroLoadingText = "Загрузка...";
		IntroSkipText = "Нажмите чтобы пропустить";

		// The emoji are stored directly in the string literals, so this source file has to stay in
		// an encoding that keeps them, such as UTF-8.
		notificationFreeGiftText = "🐱🎁💰😉Заходи и забери бесплатный приз! Куча монет пылится зря!";
		notificationFreeGiftTextDay = "😿🎁💰Ты не хочешь забрать бесплатный подарок? Отдадим кому-нибудь еще.";
		
		notificationDailyRewardText = "🎁🐱💰😉Заходи и забери ежедневную награду!";
		notificationDailyRewardTextDay = "🎁🎁😿Ты не хочешь забрать ежедневную награду? Котя плачет - хнык.";
		
		notificationReminderText = "Напомнить когда будет \n готов следующий подарок?";
		notificationReminderButtonText = "Спросить \n позднее";
	}

	/// <summary>
	/// Runs for English, for Unknown and for every name without a case, so most unmatched devices
	/// see these assets. It is the only method that loads the Eng font.
	/// </summary>
	void SetEnglish() {
		mainFont = Resources.Load("Fonts/Eng") as Font;

		noAds = Resources.LoadAll<Sprite>("label/remove_ads_EN");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_EN");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_EN");
		continueImage = Resources.Load<Sprite>("label/continue_EN");
		levelImage = Resources.Load<Sprite>("label/level_EN");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_EN");
		mainLogo = Resources.Load<Sprite>("label/logo_EN");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_EN");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_EN");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_EN");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_EN");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_EN");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_EN");

		eventText [0, 0] = "Earn coins";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		// With 40 between them, "Only " and " coins to go!" read "Only 40 coins to go!".
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "Win a prize";
		
		eventText [2, 0] = "Next free gift ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Free gift";
		
		// Row 3 breaks its lead-in with \n, while row 7 carries the same words on one line, so the
		// two rows can be laid out differently.
		eventText [3, 0] = "Next daily reward\nafter ";
		eventText [3, 1] = "";
		eventText [3, 2] = "Get daily reward";

		eventText [5, 0] = "Skip level\nand save";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Next free gift ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Free gift";
		
		eventText [7, 0] = "Next daily reward after ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Get daily reward";

		dailyReward = "Days in a row!";

		rateMainText = "Enjoying \n the Game?";
		rateNoText = "Would \n you mind \n giving us some \n feedback?";
		rateYesText = "Please rate us!";

		// English share text. Every language except Russian assigns these same two English
		// strings.
		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";

		IntroLoadingText = "Loading...";
		IntroSkipText = "Tap to skip";

		notificationFreeGiftText = "🐱🎁💰😉Your Free Gift is here!";
		notificationFreeGiftTextDay = "😿🎁💰You don't want your Free Gift?";
		
		notificationDailyRewardText = "🎁🐱💰😉Collect your Daily Reward!";
		notificationDailyRewardTextDay = "🎁🎁😿You don't want your daily reward?";
		
		notificationReminderText = "Receive reminder\nwhen gift is ready?";
		notificationReminderButtonText = "Ask me\nlater";
	}

	/// <summary>
	/// German, French, Spanish, Italian and Portuguese share the Russian font. They also assign the
	/// English rate-us strings, the English share strings and the English row 1 lead-in and tail,
	/// and translate the rest.
	/// </summary>
	void SetGerman() {	
		mainFont = Resources.Load("Fonts/RusDoich") as Font;

		// The same asset names as the other languages, with the DE suffix.
		noAds = Resources.LoadAll<Sprite>("label/remove_ads_DE");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_DE");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_DE");
		continueImage = Resources.Load<Sprite>("label/continue_DE");
		levelImage = Resources.Load<Sprite>("label/level_DE");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_DE");
		mainLogo = Resources.Load<Sprite>("label/logo_DE");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_DE");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_DE");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_DE");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_DE");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_DE");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_DE");

		eventText [0, 0] = "Verdiene Münzen";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "Gewinne einen Preis";
		
		eventText [2, 0] = "Nächstes freies Geschenk ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Kostenloses Geschenk";
		
		eventText [3, 0] = "Nächste tägliche\nBelohnung nach ";
		eventText [3, 1] = "";
		eventText [3, 2] = "Erhalte tägliche Belohnungen";

		// This label has no \n, unlike the Russian and English versions of row 5.
		eventText [5, 0] = "Überspringe Level";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Nächstes freies Geschenk ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Kostenloses Geschenk";
		
		eventText [7, 0] = "Nächste tägliche Belohnung nach ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Erhalte tägliche Belohnungen";

		dailyReward = "Tage hintereinander!";

		rateMainText = "Enjoying \n the Game?";
		rateNoText = "Would \n you mind \n giving us some \n feedback?";
		rateYesText = "Please rate us!";

		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";
		
		IntroLoadingText = "Ladet...";
		IntroSkipText = "Tippe zu überspringen";

		notificationFreeGiftText = "🐱🎁💰😉Dein kostenloses Geschenk ist da!";
		notificationFreeGiftTextDay = "😿🎁💰Willst du dein freies Geschenk nicht?";
		
		notificationDailyRewardText = "🎁🐱💰😉Sammle deine tägliche Belohnung!";
		notificationDailyRewardTextDay = "🎁🎁😿Willst du nicht deine tägliche Belohnung?";
		
		// The reminder question is broken onto three lines with \n.
		notificationReminderText = "Willst du daran erinnert werden,\nwenn das nächste kostenlose\nGeschenk bereit ist?";
		notificationReminderButtonText = "Später noch einmal fragen";
	}

	/// <summary>
	/// Writes the same field set as the other methods, using FR assets.
	/// </summary>
	void SetFrench() {	
		mainFont = Resources.Load("Fonts/RusDoich") as Font;

		noAds = Resources.LoadAll<Sprite>("label/remove_ads_FR");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_FR");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_FR");
		continueImage = Resources.Load<Sprite>("label/continue_FR");
		levelImage = Resources.Load<Sprite>("label/level_FR");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_FR");
		mainLogo = Resources.Load<Sprite>("label/logo_FR");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_FR");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_FR");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_FR");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_FR");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_FR");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_FR");

		eventText [0, 0] = "Gagnez des pièces";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "Gagnez un prix";
		
		eventText [2, 0] = "Prochain cadeaux gratuits ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Cadeaux gratuits";
		
		// Like the English version, row 3 breaks after its first words while row 7 stays on one
		// line.
		eventText [3, 0] = "Prochaine récompense\nquotidienne dans ";
		eventText [3, 1] = "";
		eventText [3, 2] = "Obtenez des récompenses quotidiennes";

		eventText [5, 0] = "Passez ce niveau";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Prochain cadeaux gratuits ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Cadeaux gratuits";
		
		eventText [7, 0] = "Prochaine récompense quotidienne dans ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Obtenez des récompenses quotidiennes";

		dailyReward = "jours d'affilée!";

		rateMainText = "Enjoying \n the Game?";
		rateNoText = "Would \n you mind \n giving us some \n feedback?";
		rateYesText = "Please rate us!";

		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";
		
		IntroLoadingText = "Chargement...";
		IntroSkipText = "Cliquez pour passer";
		
		// The French literals keep a space before ! and ?, so that spacing appears exactly as
		// written.
		notificationFreeGiftText = "🐱🎁💰😉Votre cadeau bonus ici !";
		notificationFreeGiftTextDay = "😿🎁💰Vous ne voulez pas votre cadeau ?";
		
		notificationDailyRewardText = "🎁🐱💰😉Prenez votre récompense quotidienne !";
		notificationDailyRewardTextDay = "🎁🎁😿Vous ne voulez pas votre récompense quotidienne ?";
		
		notificationReminderText = "Voulez-vous que l'on vous\nrappelle quand votre\ncadeau sera prêt ?";
		notificationReminderButtonText = "Demander plus tard";
	}

	/// <summary>
	/// Reached from the "Spanish" case and loads assets with the ES suffix.
	/// </summary>
	void SetSpain() {	
		mainFont = Resources.Load("Fonts/RusDoich") as Font;

		noAds = Resources.LoadAll<Sprite>("label/remove_ads_ES");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_ES");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_ES");
		continueImage = Resources.Load<Sprite>("label/continue_ES");
		levelImage = Resources.Load<Sprite>("label/level_ES");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_ES");
		mainLogo = Resources.Load<Sprite>("label/logo_ES");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_ES");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_ES");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_ES");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_ES");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_ES");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_ES");

		eventText [0, 0] = "Gana monedas";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "Gana un premio";
		
		// Spanish puts spaces around \n, so each break leaves a trailing or leading space on the
		// displayed lines.
		eventText [2, 0] = "Próximo regalo \n gratuito en ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Regalo gratis";
		
		eventText [3, 0] = "Tu próxima recompensa \n diaria después de ";
		eventText [3, 1] = "";
		// The row 3 title is wrapped with \n, and row 7 uses the same wrapped title.
		eventText [3, 2] = "Consigue tu \n recompensa del día";

		eventText [5, 0] = "Sáltate el nivel";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Próximo regalo gratuito en ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Regalo gratis";
		
		eventText [7, 0] = "Tu próxima recompensa diaria después de ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Consigue tu \n recompensa del día";

		dailyReward = "días seguidos";

		rateMainText = "Enjoying \n the Game?";
		rateNoText = "Would \n you mind \n giving us some \n feedback?";
		rateYesText = "Please rate us!";

		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";
		
		IntroLoadingText = "Cargando ....";
		IntroSkipText = "Toca para saltar el nivel";
		
		notificationFreeGiftText = "🐱🎁💰😉¡Tu regalo gratis ha llegado!";
		notificationFreeGiftTextDay = "😿🎁💰¿No quieres tu regalo gratis?";
		
		notificationDailyRewardText = "🎁🐱💰😉¡Recoge tu recompensa diaria!";
		notificationDailyRewardTextDay = "🎁🎁😿¿No quieres tu recompensa diaria?";
		
		notificationReminderText = "¿Quieres que te recordemos \n cuando esté listo \n tu próximo regalo gratuito?";
		notificationReminderButtonText = "Pregunta después otra vez";
	}

	/// <summary>
	/// Loads IT assets with the shared font. Rows 3 and 7 here both keep their lead-in on one line.
	/// </summary>
	void SetItalian() {	
		mainFont = Resources.Load("Fonts/RusDoich") as Font;

		noAds = Resources.LoadAll<Sprite>("label/remove_ads_IT");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_IT");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_IT");
		continueImage = Resources.Load<Sprite>("label/continue_IT");
		levelImage = Resources.Load<Sprite>("label/level_IT");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_IT");
		mainLogo = Resources.Load<Sprite>("label/logo_IT");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_IT");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_IT");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_IT");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_IT");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_IT");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_IT");

		eventText [0, 0] = "Vinci le monete";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "Vinci un premio";
		
		eventText [2, 0] = "Prossimo regalo gratis in ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Regalo gratuito";
		
		eventText [3, 0] = "Prossima ricompensa giornaliera tra ";
		eventText [3, 1] = "";
		eventText [3, 2] = "Ottieni ricompense quotidiane";

		eventText [5, 0] = "Supera il livello";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Prossimo regalo gratis in ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Regalo gratuito";
		
		eventText [7, 0] = "Prossima ricompensa giornaliera tra ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Ottieni ricompense quotidiane";

		dailyReward = "giorni consecutivi";

		rateMainText = "Enjoying \n the Game?";
		rateNoText = "Would \n you mind \n giving us some \n feedback?";
		rateYesText = "Please rate us!";

		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";
		
		IntroLoadingText = "Caricamento...";
		IntroSkipText = "Tocca per saltare il livello";
		
		notificationFreeGiftText = "🐱🎁💰😉Il tuo regalo è arrivato!";
		notificationFreeGiftTextDay = "😿🎁💰Non vuoi accettare il tuo regalo?";
		
		notificationDailyRewardText = "🎁🐱💰😉Riscatta il tuo premio giornaliero!";
		// The Day variant of the daily reward reuses the free gift wording as it is written.
		notificationDailyRewardTextDay = "🎁🎁😿Non vuoi accettare il tuo regalo?";
		
		notificationReminderText = "Desideri essere informato\nquando è disponibile\nil prossimo regalo?";
		notificationReminderButtonText = "Chiedimelo pi tardi";
	}

	/// <summary>
	/// Japanese loads its own font, KOZGOPRO-BOLD, from Resources. It is the one language here that
	/// uses neither the Eng nor the shared European font.
	/// </summary>
	void SetJapanese() {
		mainFont = Resources.Load("Fonts/KOZGOPRO-BOLD") as Font;

		noAds = Resources.LoadAll<Sprite>("label/remove_ads_JP");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_JP");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_JP");
		continueImage = Resources.Load<Sprite>("label/continue_JP");
		levelImage = Resources.Load<Sprite>("label/level_JP");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_JP");
		mainLogo = Resources.Load<Sprite>("label/logo_JP");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_JP");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_JP");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_JP");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_JP");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_JP");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_JP");

		eventText [0, 0] = "コイン取得";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "賞品を勝ち取る";
		
		// Rows 2, 3 and 6 are the only rows in any language that put text in column 1, because the
		// Japanese unit words come after the number. With 30 between the columns, row 2 reads as
		// the lead-in, then 30, then 分後.
		eventText [2, 0] = "次のフリーギフトは5時間";
		eventText [2, 1] = "分後";
		eventText [2, 2] = "フリーギフト";
		
		eventText [3, 0] = "次のデイリーごほうびは";
		eventText [3, 1] = "時間後";
		eventText [3, 2] = "デイリーごほうび";

		eventText [5, 0] = "レベルをスキップする";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "次のフリーギフトは5時間 ";
		eventText [6, 1] = "分後";
		eventText [6, 2] = "フリーギフト";
		
		// Unlike row 3, row 7 leaves column 1 empty and ends its lead-in with a space.
		eventText [7, 0] = "次のデイリーごほうびは ";
		eventText [7, 1] = "";
		eventText [7, 2] = "デイリーごほうび";

		dailyReward = "日続き！";

		// The rate strings are translated here, unlike the other non-Russian, non-English
		// languages, which use the English ones.
		rateMainText = "ゲームを楽しみましたか？";
		rateNoText = "ご意見はありませんか？";
		rateYesText = "私達を評価してください！";

		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";
		
		// The intro strings stay in English for Japanese.
		IntroLoadingText = "Loading...";
		IntroSkipText = "Tap to skip";
		
		notificationFreeGiftText = "🐱🎁💰😉フリーギフトがここにあります！";
		notificationFreeGiftTextDay = "😿🎁💰フリーギフトはいらないですか？";
		
		notificationDailyRewardText = "🎁🐱💰😉デイリーのごほうびを収集してください！";
		notificationDailyRewardTextDay = "🎁🎁😿デイリーのごほうびはいらないですか？";
		
		notificationReminderText = "次のフリーギフトのお知らせが欲しいですか？";
		notificationReminderButtonText = "後ほど聞いてください";
	}

	/// <summary>
	/// Reached from the "Portuguese" case but loads assets with the BR suffix, so those resources
	/// must exist under BR names.
	/// </summary>
	void SetPortuguese() {	
		mainFont = Resources.Load("Fonts/RusDoich") as Font;

		noAds = Resources.LoadAll<Sprite>("label/remove_ads_BR");
		restoreIAPS = Resources.LoadAll<Sprite>("label/restore_iaps_BR");
		howToPlay = Resources.LoadAll<Sprite>("label/how_to_play_BR");
		continueImage = Resources.Load<Sprite>("label/continue_BR");
		levelImage = Resources.Load<Sprite>("label/level_BR");
		saveProgressImage = Resources.Load<Sprite>("label/save_progress_BR");
		mainLogo = Resources.Load<Sprite>("label/logo_BR");
		GOmainWinBestText = Resources.Load<Sprite>("label/best_gamover_BR");
		GOmainWorldBestText = Resources.Load<Sprite>("label/world_gamover_BR");
		LevelCompleteText2 = Resources.Load<Sprite>("label/complete_complete_BR");
		LevelCompleteText1 = Resources.Load<Sprite>("label/level_complete_BR");
		NewBestScoreText1 = Resources.Load<Sprite>("label/new_best_score1_BR");
		NewBestScoreText2 = Resources.Load<Sprite>("label/new_best_score2_BR");

		eventText [0, 0] = "Ganhe moedas";
		eventText [0, 1] = "";
		eventText [0, 2] = "";
		
		eventText [1, 0] = "Only ";
		eventText [1, 1] = " coins to go!";
		eventText [1, 2] = "Ganhe um prêmio";
		
		eventText [2, 0] = "Próximo presente grátis em ";
		eventText [2, 1] = "";
		eventText [2, 2] = "Presente grátis";
		
		eventText [3, 0] = "Sua próxima recompensa diária em ";
		eventText [3, 1] = "";
		eventText [3, 2] = "Pegue sua recompensa do dia";

		// Row 5 is a single line with no \n, as in the other shared-font languages except Russian.
		eventText [5, 0] = "Passe um nível";
		eventText [5, 1] = "";
		eventText [5, 2] = "";

		eventText [6, 0] = "Próximo presente grátis em ";
		eventText [6, 1] = "";
		eventText [6, 2] = "Presente grátis";
		
		eventText [7, 0] = "Sua próxima recompensa diária em ";
		eventText [7, 1] = "";
		eventText [7, 2] = "Pegue sua recompensa do dia";

		dailyReward = "dias na fileira!";

		rateMainText = "Enjoying \n the Game?";
		rateNoText = "Would \n you mind \n giving us some \n feedback?";
		rateYesText = "Please rate us!";

		shareText1 = "I just scored ";
		shareText2 = " in #ZCMC bet you can't beat me! @ixrizo @dorverel ";
		
		// Portuguese loading and skip strings.
		IntroLoadingText = "Carregando...";
		IntroSkipText = "Toque para pular de nível";
		
		notificationFreeGiftText = "🐱🎁💰😉O seu prêmio está aqui!";
		notificationFreeGiftTextDay = "😿🎁💰Não quer mais o seu prêmio grátis?";
		
		notificationDailyRewardText = "🎁🐱💰😉Recolha a sua recompensa diária.";
		notificationDailyRewardTextDay = "🎁🎁😿Não quer mais o seu prêmio diário grátis?";
		
		// The reminder question is split over three lines with \n, like the German, French and
		// Italian versions.
		notificationReminderText = "Você quer ser lembrado\nquando o próximo prêmio\ngrátis estará disponível?";
		notificationReminderButtonText = "Me pergunte depois";
	}

	void SetChinese() {	
	}
}
