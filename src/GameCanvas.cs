/*
 * At Start, shows the current language's level sprite in levelImage; LanguageManager.current must
 * already be set.
 */
using UnityEngine;
using UnityEngine.UI;
public class GameCanvas : MonoBehaviour {

    public Image levelImage;
	// Use this for initialization
	void Start () {
        levelImage.sprite = LanguageManager.current.levelImage;
	
	}
	

}
