/*
 * Drives a two-stage swipe tutorial. Stage 0 shows the first panel and accepts only a left swipe;
 * stage 1 shows the second panel and accepts only a right swipe. TurorialStart shows the panel for
 * the current stage and turns on touch reading in Update. A matching swipe hides the panel and
 * moves the player; the right swipe also saves completion to PlayerPrefs and hands control back to
 * SpawnScript and InputControl. Reset puts the tutorial back at stage 0.
 */
using UnityEngine;

public class Tutorial : MonoBehaviour 
{
	public static Tutorial current;
	public GameObject tutorial0;
	public GameObject tutorial1;
	public GameObject dark;
	public bool blockLeftSwipe;
	public bool blockRightSwipe;

	bool tutorial;
	Vector2 lastPosition;
	/// <summary>
	/// Never assigned, so it keeps its default of 0 and any horizontal move counts as a swipe.
	/// </summary>
	float distance;
	int stage;
	bool pressed;

	void Start()
	{
		tutorial = false;
	}
	
	void Awake()
	{
		current = this;
	}
		
	public void Reset()
	{
		stage = 0;
		InputControl.current.blockControl = true;
		SpawnScript.current.TutorialStart();
	}

	public void TurorialStart()
	{
		GameManager.current.AddLastGameMenu(GameManager.GameMenu.Tutorial);
		dark.SetActive(true);
		
		if (stage == 0)
		{
			InputControl.current.blockControl = true;
			blockLeftSwipe = false;
			blockRightSwipe = true;
			tutorial0.SetActive(true);
		}
		else
		{		
			InputControl.current.blockControl = true;
			blockRightSwipe = false;
			tutorial1.SetActive(true);
		}
		
		tutorial = true;
	}

	void ActivateControl()
	{
		CancelInvoke();
		tutorial = true;
	}

	void Update() 
	{
		if (tutorial)
		{
			if (Input.touchCount > 0)
			{
				Touch touch = Input.GetTouch(0);
				
				switch (touch.phase) 
				{
					case TouchPhase.Began:
					if (!pressed)
					{
						lastPosition = touch.position;
						pressed = true;
					}
					break;
					
					case TouchPhase.Moved:
					if (pressed)
					{
						// A move to the left completes stage 0 unless left swipes are blocked;
						// blockLeftSwipe then stays true, so stage 1 can only end with a right
						// swipe. With distance 0, a move of -1 already counts.
						if (((touch.position.x - lastPosition.x) < distance))
						{
							if (!blockLeftSwipe)
							{
								tutorial = false;
								blockLeftSwipe = true;
								
								stage = 1;
								tutorial0.SetActive(false);
								dark.SetActive(false);
								
								PlayerController.current.TutorialMove(true);
							}
						}	
						else 
						if ((touch.position.x - lastPosition.x) > distance)
						{
							
							// blockRightSwipe stays true during stage 0 until TurorialStart enters
							// stage 1, so a right swipe in stage 0 does nothing.
							if (!blockRightSwipe)
							{
								tutorial = false;
								tutorial1.SetActive(false);
								dark.SetActive(false);
								
								GameManager.current.tutorial = 1;
								
								PlayerPrefs.SetInt("tutorial", 1);						
								PlayerPrefs.Save();
								PlayerController.current.TutorialMove(false);
								
								SpawnScript.current.TutorialDone();
								InputControl.current.Reset();
							}
						}
						
						// The press is reset after any Moved event, so each new swipe needs a
						// fresh touch start.
						pressed = false;
					}
					break;
					
					case TouchPhase.Ended:
					pressed = false;
					break;
				}
			}
		}
	}
}
