using System;
using UnityEngine;

// On the menu object: which daily gift is today's, and whether it is still to be collected.
public class CheckDailyBonuns : MonoBehaviour
{
	private int gift_status;

	void Start ()
	{
		int last_day = PlayerPrefs.GetInt ("last_bonus_day");
		bool collected_today = PlayerPrefs.GetString ("last_bonus_date") == DateTime.Today.ToString ("yyyy-MM-dd");
		// 0-based: the day after the last one collected, day 1 again after day 7.
		gift_status = collected_today ? last_day - 1 : last_day % 7;
		if (!collected_today)
		{
			main_menu.Instance.is_daily_bonus = true;
		}
	}

	public int CurrentGiftStatus ()
	{
		return gift_status;
	}
}
