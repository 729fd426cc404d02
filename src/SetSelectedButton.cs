/*
 * Moves UI focus onto this object's button, one second after Select is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class SetSelectedButton : MonoBehaviour {
	EventSystem myEventSystem;
	Button _but; 

	void OnEnable () {
	}
	void Start () {
		_but = GetComponent<Button>();
		myEventSystem = GuiManager.current.GetEventSystem ();
	}
	void Select () {
		StartCoroutine ("Go");
	}

	IEnumerator Go () {
		yield return new WaitForEndOfFrame ();
		yield return new WaitForSeconds (1f);
		// Clearing the selection first makes the button get a fresh select even if it was already
		// selected.
		myEventSystem.SetSelectedGameObject (null);
		yield return null;
		myEventSystem.SetSelectedGameObject (_but.gameObject);
	}
}
