/*
 * Serializable pair of UI Text references for a daily reward row's price and label.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class DailyRewardRaw
{
	public Text price;
	public Text label;
}
