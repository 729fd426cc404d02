/*
 * Animates the alpha of a set of sprite renderers listed in the inspector, with each entry in the
 * fade array keeping its own timing and progress. FadeIn and FadeOut stamp the start time and
 * duration and raise a direction flag. Update then recomputes progress every frame for each
 * flagged entry and lerps the alpha until it reaches the target. The reset methods stop any fade
 * and snap alpha back to minVal. The color is always rebuilt as white, so any tint set on the
 * sprite is replaced.
 */
using UnityEngine;

[System.Serializable]
public class fade {
	public int type;
	public SpriteRenderer spr;
	public float minVal;
	public float maxVal = 0.25f;
	public float fadeTime = 1;
	public bool fadeIn;
	public bool fadeOut;
	public float startTime;

	public float percentageComplete;
	public float timeSinceStarted;
}

public class AlphaFade : MonoBehaviour {
	public static AlphaFade current;
	int size;

	public fade[] _fade;

	// Use this for initialization

	void Awake () {
		current = this;
	}

	void Start () {
		// The array length is cached once here, so Update and ResetAllFade only visit entries that
		// exist at Start.
		size = _fade.GetLength (0);
	}

	// Update is called once per frame
	void Update () {
		for (int i = 0; i < size; i++) {
			
		if (_fade[i].fadeIn) {
			_fade[i].timeSinceStarted = Time.time - _fade[i].startTime;
			// Progress is elapsed time over duration; with minVal 0, maxVal 0.25 and fadeTime 1,
			// half a second in gives 0.5 and an alpha of 0.125.
			_fade[i].percentageComplete = _fade[i].timeSinceStarted / _fade[i].fadeTime;

			// Once progress reaches 1 the flag is cleared and alpha is set exactly to the end
			// value, so no overshoot past maxVal is shown.
			if (_fade[i].percentageComplete >= 1) {
				_fade[i].fadeIn = false;
					_fade[i].spr.color = new Color (1, 1, 1, _fade [i].maxVal);
			} else {
					_fade[i].spr.color = new  Color(1,1,1,Mathf.Lerp (_fade[i].minVal, _fade[i].maxVal, _fade[i].percentageComplete));
			}
		}

		if (_fade[i].fadeOut) {
			_fade[i].timeSinceStarted = Time.time - _fade[i].startTime;
			_fade[i].percentageComplete = _fade[i].timeSinceStarted / _fade[i].fadeTime;

			if (_fade[i].percentageComplete >= 1) {
				_fade[i].fadeOut = false;
					_fade[i].spr.color = new Color (1, 1, 1, _fade [i].minVal);
			} else {
					// Fade-out lerps from maxVal down to minVal, the mirror of the fade-in above.
					_fade[i].spr.color = new  Color(1,1,1,Mathf.Lerp (_fade[i].maxVal, _fade[i].minVal, _fade[i].percentageComplete));
			}
		}
		}
		
	}

	public void FadeOut (float tm, int value) {
		_fade[value].startTime = Time.time;
		_fade[value].fadeTime = tm;
		// Clearing the opposite flag keeps one direction running, and restarting from Time.time
		// means a fade begun midway jumps to maxVal rather than starting from the current alpha.
		_fade[value].fadeIn = false;
		_fade[value].fadeOut = true;
	}
	public void FadeIn  (float tm, int value) {
		_fade[value].startTime = Time.time;
		_fade[value].fadeTime = tm;
		_fade[value].fadeOut = false;
		_fade[value].fadeIn = true;
}

	public void ResetFade (int value) {
		_fade[value].fadeIn = false;
		_fade[value].fadeOut = false;
		_fade[value].spr.color = new Color (1, 1, 1, _fade[value].minVal);
}

	public void ResetAllFade () {
		for (int i = 0; i < size; i++) {
			_fade[i].fadeIn = false;
			_fade[i].fadeOut = false;
			_fade[i].spr.color = new Color (1, 1, 1, _fade[i].minVal);
		}
	}
}
