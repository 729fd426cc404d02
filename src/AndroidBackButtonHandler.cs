/*
 * Lets a button register itself with AndroidBackButton while it is enabled, so pressing Escape
 * clicks that button as if the user had tapped it.
 */
using UnityEngine;
using UnityEngine.UI;

public class AndroidBackButtonHandler : MonoBehaviour {
	Button yourButton;

	void Start () {
		yourButton = this.gameObject.GetComponent<Button> ();
	}

	void OnEnable () {
		if (AndroidBackButton.current != null)
		AndroidBackButton.current.AddWindow (this);
	}

	void OnDisable () {
		if (AndroidBackButton.current != null)
		AndroidBackButton.current.RemoveFromEscapeList (this);
	}

	public void EscapeClose () {
		if (AudioManager.current != null)
			AudioManager.current.PlayButton ();
		
		// Invoking onClick runs the same listeners as a real tap.
		yourButton.onClick.Invoke();
	}
}
