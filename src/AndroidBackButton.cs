/*
 * Handles the Escape key, which is the Android back button, by choosing one action per press. A
 * static blockControl flag ignores input entirely. Otherwise the intro takes priority, then the
 * most recently registered window, which is asked to close itself by message. With no open
 * windows, the current game menu decides whether to hide a window, pause, go back in the shop or
 * show an exit prompt.
 */
using UnityEngine;
using System.Collections.Generic;


public class AndroidBackButton : MonoBehaviour {
	public static AndroidBackButton current;
	public static bool blockControl = false;
	public Transform content;
	/// <summary>
	/// Used as a stack: windows are appended when they open, and Escape always targets the last
	/// one.
	/// </summary>
	public List<MonoBehaviour> objList = new List<MonoBehaviour>();
	public static bool intro = true;


	void Awake () {
		current = this;
	}
	
	// Use this for initialization
	void Start () {
		// Because intro is cleared in Start, the intro branch in Update only fires once intro has
		// been set true again.
		intro = false;
	}

	public void AddWindow (MonoBehaviour go) {
		objList.Add (go);
	}

	public void RemoveFromEscapeList (MonoBehaviour go) {
		for (int i = 0; i < objList.Count; i++) {
			if (objList [i] == go) {
				objList.RemoveAt (i);
			}
		}
	}


	void Update () {
		if (blockControl) 
			return;
		if (Input.GetKeyDown (KeyCode.Escape) ) {
			if (intro) {
				intro = false;
				Intro.current.ActivateMenu ();
			} else if (objList.Count > 0) {
				// SendMessage calls any method named EscapeClose on that object's components, as
				// provided by AndroidBackButtonHandler.
				objList [objList.Count - 1].SendMessage ("EscapeClose");
			} else {
				switch (GameManager.current.GetCurrentGameMenu ()) {
				case GameManager.GameMenu.Additional:
					GuiManager.current.HideAdditionalWindow ();
					break;
				case GameManager.GameMenu.GameOver:
					ShowExitWindow ();
					break;
				case GameManager.GameMenu.Gift:
					FreeGift.current.LoadGame ();
					break;
				case GameManager.GameMenu.Main:
					ShowExitWindow ();
					break;
				case GameManager.GameMenu.PrizeMachine:
					Shop.current.Back ();
					break;
				case GameManager.GameMenu.Shop:
					Shop.current.Back ();
					break;
				case GameManager.GameMenu.Continue:
					Shop.current.Back ();
					break;
				case GameManager.GameMenu.LevelComplete:
					break;
				case GameManager.GameMenu.Run:
					GuiManager.current.Pause ();
					break;
				case GameManager.GameMenu.Tutorial:
						GuiManager.current.Pause ();
					break;
				default:
					break;
				}
			}
		}
	}

	void ShowExitWindow () {
		GameObject obj = Instantiate (Resources.Load ("windows/WExitGame")) as GameObject;
		// Passing false keeps the prefab's local layout instead of its world position under the
		// new parent.
		obj.transform.SetParent (content, false);
	}
}
