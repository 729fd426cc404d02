/*
 * Shows a generated "world" score derived from the player's local high score. The score is picked
 * from a band chosen by the size of the high score: a fixed random range, the high score plus
 * random noise, or a fixed high range. Start fills the text unconditionally, while SetScore
 * refreshes it only when GameManager reports internet status on.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorldScoreCounter : MonoBehaviour {

	public static WorldScoreCounter current;
	public Text worldText;

	public  int worldScore;
	int hiScore;

	int minRnd = -8; int maxRnd = 30;
	int minRange = 40; int maxRange = 50;
	int minRnd1 = -35; int maxRnd1 = 45;
	int minRange1 = 80; int maxRange1 = 1000;
	void Awake () {
		current = this;
	}

	// Use this for initialization
	void Start () {
		hiScore = GameManager.current.hiScore;
		// Bands: 50 or less, 51 to 79, 80 to 999, and 1000 or more.
		if (hiScore <= maxRange) {
			worldText.text = CalculateWorldScore (0).ToString ();
		} else if ((maxRange < hiScore) && (hiScore < minRange1)) {
			worldText.text = CalculateWorldScore (1).ToString ();
		} else if ((minRange1 <= hiScore) && (hiScore < maxRange1)) {
			worldText.text = CalculateWorldScore (2).ToString ();
		}  else
			worldText.text = CalculateWorldScore (1000).ToString ();
	}

	public void SetScore () {
		if (!GameManager.current.InternetStatusOn())
			return;
		
		hiScore = GameManager.current.hiScore;
		if (hiScore <= maxRange) {
			worldText.text = CalculateWorldScore (0).ToString ();
		} else if ((maxRange < hiScore) && (hiScore < minRange1)) {
			worldText.text = CalculateWorldScore (1).ToString ();
		} else if ((minRange1 <= hiScore) && (hiScore < maxRange1)) {
			worldText.text = CalculateWorldScore (2).ToString ();
		}  else
			worldText.text = CalculateWorldScore (1000).ToString ();
	}
			


	int CalculateWorldScore (int checkPoint) {
		int val;
		switch (checkPoint) {
		case 0:
			// Integer Random.Range excludes the upper bound, so this yields 40 to 49.
			worldScore = Random.Range (minRange, maxRange);
			break;
		case 1:
			val = Random.Range (minRnd, maxRnd);
			// The offset is also written back into the cached hiScore field; for example 60 plus
			// -5 gives 55 for both.
			worldScore = hiScore = hiScore + val;
			break;
		case 2:
			val = Random.Range (minRnd1, maxRnd1);
			worldScore = hiScore = hiScore + val;
			break;
		default:
			worldScore = Random.Range (1000, 2000);
			break;
		}
		// If the result matches the real high score it is raised by 3, so the displayed score
		// always differs from it.
		if (worldScore == GameManager.current.hiScore) {
			worldScore = worldScore + 3;
		}
		return worldScore;
	}

}
