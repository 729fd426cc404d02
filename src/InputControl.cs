/*
 * Turns one-finger horizontal swipes into single left or right moves on PlayerController.current.
 * Awake publishes the instance and blocks input until Reset is called, and SetPause and EndMove
 * drop any swipe in progress. Update reads only touch 0. Once the horizontal travel since the
 * touch began passes distance, it fires one move and clears pressed, so the rest of that drag is
 * ignored until a new touch begins. HandleTouch is a separate drag-follow scheme that steers the
 * player frame by frame and snaps it back on release.
 */
using UnityEngine;

public class InputControl : MonoBehaviour {

	public static InputControl current = null;

	public Camera _cam;
	public Transform player;

	private bool gamePaused;

	private bool pressed;
	private Vector2 lastPosition;
	private Vector2 direction;

	public bool blockControl;

	private float distance;

	private float distanceX = 0.25f;

	private float currentPositionX;
	private float lastPositionX;
	private float directionX;

	void Awake(){
		
		current = this;
		// Input stays ignored until Reset clears this flag.
		blockControl = true;

	}
	// Use this for initialization
	void Start () {
		// With multi-touch off, touch 0 in Update is the only finger that counts.
		Input.multiTouchEnabled = false;
		float DPI = Screen.dpi;
		// Screen.dpi is 0 when the device doesn't report it, so 2 pixels is used instead. With 326
		// dpi the threshold is 3.26 pixels.
		if (DPI != 0) {
			distance = Screen.dpi / 100;
        } else {
			distance =  2f;
		}
            
	}

	public void Reset(){
		
		blockControl = false;
		pressed = false;
		gamePaused = false;
		
	}

	public void SetPause(bool b){

		if (b) {
			gamePaused = true;
			pressed = false;
		} else {
			gamePaused = false;
			pressed = false;
		}

	}

	void Update () {
        
		

		if (blockControl)
			return;

		if (gamePaused)
			return;

		if (Input.touchCount > 0) {

			Touch touch = Input.GetTouch (0);

			switch (touch.phase) {
			case TouchPhase.Began:
				if (!pressed) {
					lastPosition = touch.position;
					direction = Vector2.zero;
					pressed = true;
                 }
                break;
			case TouchPhase.Moved:
				if (pressed) {

					// The offset is measured from where the touch began, not from the last frame,
					// so a slow drag adds up until it passes the threshold.
					direction = touch.position - lastPosition;
									
						if (Mathf.Abs (direction.x) > distance) {
							if (direction.x > 0) {
								// Clearing pressed before the call means one touch gives exactly
								// one move.
								pressed = false;
								PlayerController.current.PlayerMoveRight ();
							}
							else {
								pressed = false;
								PlayerController.current.PlayerMoveLeft ();
							}
						}

					}
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				pressed = false;
				break;
				}
			}

		
	}

	public void EndMove(){
		pressed = false;
	}

	void HandleTouch(int touchFingerId, Vector2 touch, TouchPhase touchPhase){

		switch (touchPhase) {

		case TouchPhase.Began:

			if (!pressed){
				currentPositionX = touch.x;
				lastPositionX = currentPositionX;
				directionX = 0;

				PlayerController.current.MovePlayerXStart ();

				pressed = true;
			}
			break;
		case TouchPhase.Moved:
			if (pressed) {
				currentPositionX = touch.x;
				// This is the delta since the previous Moved event, because lastPositionX is
				// updated right after. A zero delta sends no move.
				directionX = currentPositionX - lastPositionX;
				lastPositionX = currentPositionX;

					if (directionX > 0) {
						PlayerController.current.MovePlayerXPosition (true);
					}else if (directionX < 0){
						PlayerController.current.MovePlayerXPosition (false);
					}

				}
			break;
		case TouchPhase.Ended:
		case TouchPhase.Canceled:
			// The player is reset only if this class saw the Began, so an unmatched Ended does
			// nothing.
			if (pressed) {
				pressed = false;
				PlayerController.current.SetPlayerToStartXPosition ();
			}
			break;
		}

	}
}
