/*
 * On each enable, plays the free gift idle animation from frame zero; Deactivate is handed on to
 * FreeGift's shared instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyGift : MonoBehaviour
{
	public Animator anim;

	void OnEnable()
	{
		anim.Play("free_gift_idle", -1, 0f);
	}
	
	public void Deactivate()
	{
		FreeGift.current.Deactivate();
	}
}
