/*
 * Each RewardCollected_Day method passes its day to reward_collected, which adds that day's amount
 * to the stored coins and stores the day and today's date, the two keys CheckDailyBonuns reads in
 * Start to pick the next gift.
 */
using System;
using UnityEngine;

// The daily bonus payouts, days 1 to 7.
public class DailyBonusUiController : MonoBehaviour
{
	public int[] RewardAmount = { 50, 100, 150, 200, 250, 300, 350 };

	public void RewardCollected_Day1 () { reward_collected (1); }
	public void RewardCollected_Day2 () { reward_collected (2); }
	public void RewardCollected_Day3 () { reward_collected (3); }
	public void RewardCollected_Day4 () { reward_collected (4); }
	public void RewardCollected_Day5 () { reward_collected (5); }
	public void RewardCollected_Day6 () { reward_collected (6); }
	public void RewardCollected_Day7 () { reward_collected (7); }

	private void reward_collected (int day)
	{
		// Day 3 adds RewardAmount[2], 150 coins.
		PlayerPrefs.SetInt ("coins", PlayerPrefs.GetInt ("coins") + RewardAmount[day - 1]);
		PlayerPrefs.SetInt ("last_bonus_day", day);
		PlayerPrefs.SetString ("last_bonus_date", DateTime.Today.ToString ("yyyy-MM-dd"));
	}
}
