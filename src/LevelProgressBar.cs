/*
 * Scales a progress bar along x in step with how far the player has moved since Reset. The bar is
 * updated on a repeating invoke rather than every frame.
 */
using UnityEngine;

public class LevelProgressBar : MonoBehaviour {


	public static LevelProgressBar current;
	public Transform bar;

	float levelLenght, step, playerPos;
	Vector3 startScaleVal = new Vector3(0,1,1);
	Vector3 currentScaleVal = new Vector3(0,1,1);
	float lastLevelLenght, repeat = 0.5f;

	void Awake () {
		current = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	public void Reset () {
		CancelInvoke ();
		bar.localScale = startScaleVal;
		currentScaleVal = startScaleVal;
		// The player's z at reset becomes the zero point, so progress counts only distance covered
		// after this call.
		lastLevelLenght = PlayerController.current.GetPlayerZPosition ();
		// With a ladder size of 5 the level is 120 units long, so step is 1.2 units per percent.
		levelLenght = 24*SpawnScript.current.GetLadderSize ();
		step = levelLenght/ 100.0f;
		InvokeRepeating ("Activate", 0f, repeat);
	}
	public void StopBar () {
	}

	void Activate () {
		playerPos = PlayerController.current.GetPlayerZPosition () - lastLevelLenght;
		// Moving 60 units gives val 50, and so a scale of 0.5 below.
		float val = playerPos / step;
		// The check runs before the new value is set, so the bar can go one update past 1 before
		// the invoke is cancelled.
		if (currentScaleVal.x < 1) {
			currentScaleVal.x = val / 100.0f;
			bar.localScale = currentScaleVal;
		} else {
			CancelInvoke ();
		}
	}
}
