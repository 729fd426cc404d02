/*
 * Makes menu buttons interactable one at a time, 0.1 seconds apart, each time the menu is enabled.
 * Disabling the menu turns them all off again. With four buttons, the last one unlocks 0.4 seconds
 * after enabling.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MMButtons : MonoBehaviour {

	public static MMButtons current;
	public Button[] _buttons;
	int pos;
	float delta = .1f;
	bool continueCoroutine = true;

	void OnDisable () {
		foreach (Button b in _buttons) {
			b.interactable = false;
		}
	}
	void OnEnable () {
		pos = 0;
		continueCoroutine = true;
		StartCoroutine (WaitActivate ());
	}
	void Awake () {
		current = this;
		foreach (Button b in _buttons) {
			b.interactable = false;
		}
	}

	IEnumerator WaitActivate () {
		while(continueCoroutine) {
			yield return new WaitForSeconds (delta);
			// A button that is hidden when its turn comes is skipped and stays non-interactable.
			if (_buttons [pos].gameObject.activeInHierarchy) {
				_buttons [pos].interactable = true;
			}
			if (pos < _buttons.Length - 1) {
				pos++;
			} else {
				continueCoroutine = false;
				StopCoroutine (WaitActivate ());
			}
		}
	}
}
