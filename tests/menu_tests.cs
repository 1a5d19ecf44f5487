/*
 * Drives the menu scene through menu_scene.run as a player would, with clicks at layout
 * coordinates, escape and waits. It then checks the drawn and logged lines that come back, along
 * with PlayerPrefs, the GameManager statics and what the Application stub recorded. The
 * constructor gives each test a new temporary persistentDataPath, so the prefs file starts absent,
 * and Dispose deletes it and sets should_show_ads back. Prefs are written before start, since the
 * scene's components read them in the first frame that start runs.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class menu_tests : IDisposable
{
	// Clicks at the example's layout.
	const string play = "click 640 615", settings = "click 160 615", rate_us = "click 400 615", share = "click 880 615", more_games = "click 1120 615";
	/// <summary>
	/// back is back_btnR's centre, 40 + 75 and 680 + 45; collect is collect_pressR's centre, 490 +
	/// 150 and 560 + 50.
	/// </summary>
	const string store_btn = "click 110 65", close = "click 1215 65", back = "click 115 725", collect = "click 640 610";
	const string sound = "click 520 410", music = "click 760 410", yes = "click 440 565", no = "click 840 565";
	const string rate_link = "https://play.google.com/store/apps/details?id=com.example.studio.tank.game";
	const string more_link = "https://play.google.com/store/apps/developer?id=Example+Studio";

	public menu_tests ()
	{
		Application.persistentDataPath = Directory.CreateTempSubdirectory ().FullName;
	}

	public void Dispose ()
	{
		purchase_succeeded.should_show_ads = true;
		Directory.Delete (Application.persistentDataPath, true);
	}

	static string run (string command) => menu_scene.run (command);

	static string start ()
	{
		menu_scene.build ();
		return run ("wait 0");
	}

	/// <summary>
	/// Records day as collected days_ago days back; for day 3 one day ago, CheckDailyBonuns gives 3
	/// % 7 = 3, the 0-based index of day 4.
	/// </summary>
	static void bonus_collected (int day, int days_ago)
	{
		PlayerPrefs.SetInt ("last_bonus_day", day);
		PlayerPrefs.SetString ("last_bonus_date", DateTime.Today.AddDays (-days_ago).ToString ("yyyy-MM-dd"));
	}

	static string start_on_main (int levels_unlocked = 1)
	{
		// Day 1 collected today keeps the bonus dialog from opening, so the first frame shows the
		// main screen.
		bonus_collected (1, 0);
		PlayerPrefs.SetInt ("levels_unlocked", levels_unlocked);
		return start ();
	}

	[Fact]
	public void start_shows_the_main_screen_and_asks_for_the_banner_once ()
	{
		bonus_collected (1, 0);
		string screen = start ();
		foreach (string part in new[] { "texture bg ", "texture title ", "play_btn", "settings_btn", "rate_us_btn", "more_games_btn", "store_btn", "share_btn", "close_btn" })
			Assert.Contains (part, screen);
		Assert.Equal ("1", PlayerPrefs.GetString ("levels_unlocked"));
		for (int i = 0; i < 5; i++)
			Assert.Equal ("0", PlayerPrefs.GetString ("shield_" + i));
		// Time goes 0, 2.5, 3, 8: the banner is asked for in the frame that reaches 3 seconds and
		// in no frame after.
		Assert.DoesNotContain ("ShowBanner", run ("wait 2.5"));
		Assert.Contains ("log: ads_obj: ShowBanner", run ("wait 0.5"));
		Assert.DoesNotContain ("ShowBanner", run ("wait 5"));
	}

	[Fact]
	public void without_ads_the_bottom_buttons_sit_on_the_bottom_edge ()
	{
		purchase_succeeded.should_show_ads = false;
		string screen = start_on_main ();
		// 690 + 110 = 800, the bottom of the 800-high layout, whose row is at 560.
		foreach (string button in new[] { "play_btn.normal at 540,690", "settings_btn.normal at 60,690", "rate_us_btn.normal at 300,690", "share_btn.normal at 780,690", "more_games_btn.normal at 1020,690" })
			Assert.Contains (button, screen);
	}

	[Fact]
	public void play_opens_the_missions_reached ()
	{
		start_on_main (21);
		string screen = run (play);
		Assert.Contains ("log: ads_obj: ShowInterstitial", screen);
		Assert.Contains ("button mission_selection_btn1 ", screen);
		// The third mission rect starts at x 100 + 2 * 380 = 860 and is drawn locked with 21
		// levels unlocked.
		Assert.Contains ("button missionb_selection_locked_btn missionb_selection_locked_btn.normal at 860,250", screen);
		// 1020,410 is inside that locked rect, so the click plays its sound and opens no levels.
		screen = run ("click 1020 410");
		Assert.Contains ("log: AudioSource.Play", screen);
		Assert.DoesNotContain ("level_selection_bg", screen);
		Assert.Contains ("close_btn", run (back));
	}

	[Fact]
	public void a_mission_opens_its_levels_up_to_levels_unlocked ()
	{
		start_on_main (3);
		run (play);
		string screen = run ("click 260 410");
		Assert.Contains ("label \"3\"", screen);
		Assert.DoesNotContain ("label \"4\"", screen);
		Assert.Equal (17, screen.Split ("button level_locked_btn").Length - 1);
		// 515,220 lies in the third level rect, x 450 to 580 and y 170 to 270, whose level_no is
		// 2.
		Assert.Contains ("texture store_bg", run ("click 515 220"));
		Assert.Equal (2, GameManager.level_no);
		Assert.Contains ("level_selection_bg", run (back));
		Assert.Contains ("mission_selection_bg", run (back));
	}

	[Fact]
	public void the_settings_toggles_survive_a_restart ()
	{
		start_on_main ();
		Assert.Contains ("sound_btn sound_btn.focused", run (settings));
		string screen = run (sound);
		Assert.Contains ("sound_btn sound_btn.active", screen);
		Assert.Contains ("AudioSource.Play", screen);
		screen = run (music);
		Assert.Contains ("music_btn music_btn.active", screen);
		Assert.DoesNotContain ("AudioSource.Play", screen);
		Assert.True (GameManager1.isSoundMute && GameManager1.isMusicMute);

		start ();
		screen = run (settings);
		Assert.Contains ("sound_btn sound_btn.active", screen);
		Assert.Contains ("music_btn music_btn.active", screen);
		Assert.Contains ("music_btn music_btn.focused", run (music));
		Assert.Equal ("no", PlayerPrefs.GetString ("Music"));
		Assert.False (GameManager1.isMusicMute);
		Assert.Contains ("close_btn", run (back));
	}

	[Fact]
	public void rate_us_and_more_games_open_their_links ()
	{
		start_on_main ();
		run (rate_us);
		Assert.Equal (rate_link, Application.openedURL);
		run (more_games);
		Assert.Equal (more_link, Application.openedURL);
	}

	[Fact]
	public void the_quit_dialog_opens_links_closes_and_quits ()
	{
		start_on_main ();
		Assert.DoesNotContain ("play_btn", run (close));
		Assert.Contains ("play_btn", run (no));
		Assert.Contains ("texture quit_bg", run ("esc"));
		run ("click 440 425");
		Assert.Equal (more_link, Application.openedURL);
		run ("click 840 425");
		Assert.Equal (rate_link, Application.openedURL);
		string[] games = { "one", "two", "three" };
		for (int i = 0; i < 3; i++)
		{
			// Centres of the three hot games rects: x = 340 + 90 + 220 * i, y = 160 + 75.
			run ("click " + (430 + 220 * i) + " 235");
			Assert.EndsWith ("game." + games[i], Application.openedURL);
		}
		run (yes);
		Assert.True (Application.quitting);
	}

	[Fact]
	public void escape_closes_settings_levels_and_missions ()
	{
		start_on_main ();
		run (settings);
		Assert.Contains ("close_btn", run ("esc"));
		run (play);
		run ("click 260 410");
		Assert.Contains ("close_btn", run ("esc"));
		run (play);
		Assert.Contains ("close_btn", run ("esc"));
	}

	[Fact]
	public void the_store_shows_the_coins_and_goes_back ()
	{
		PlayerPrefs.SetInt ("coins", 70);
		start_on_main ();
		string screen = run (store_btn);
		Assert.Contains ("label \"70\"", screen);
		Assert.DoesNotContain ("close_btn", screen);
		Assert.Contains ("close_btn", run (back));
	}

	[Fact]
	public void play_in_the_store_loads_the_level_picked ()
	{
		start_on_main (25);
		run (play);
		// 640,410 is the second mission's centre, and 665,220 falls in the fourth level rect, x
		// 600 to 730.
		run ("click 640 410");
		run ("click 665 220");
		string screen = run (play);
		Assert.Equal (23, GameManager.level_no);
		Assert.Contains ("log: ana_object: ShowInterstitial", screen);
		Assert.Contains ("log: ads_obj: HideBanner", screen);
		Assert.Equal ("124", Application.loadedLevel);
	}

	[Fact]
	public void play_in_the_store_from_the_main_screen_loads_the_highest_unlocked_level ()
	{
		// A stale value, so the assert shows that play replaced it with the highest unlocked
		// level.
		GameManager.level_no = 5;
		start_on_main (25);
		run (store_btn);
		run (play);
		Assert.Equal (25, GameManager.level_no);
		Assert.Equal ("124", Application.loadedLevel);
	}

	[Fact]
	public void play_in_the_store_loads_the_level_when_no_ads_obj_was_found ()
	{
		bonus_collected (1, 0);
		menu_scene.build ();
		// Retagged before the first frame, so a lookup of ads_obj in that frame finds nothing and
		// FindGameObjectWithTag returns null.
		GameObject.FindGameObjectWithTag ("ads_obj").tag = "Untagged";
		run ("wait 0");
		run (store_btn);
		Assert.Contains ("log: ana_object: ShowInterstitial", run (play));
		Assert.Equal ("124", Application.loadedLevel);
	}

	[Fact]
	public void a_fresh_install_collects_day_1 ()
	{
		// No bonus keys yet: last_bonus_day reads as 0 and no stored date matches today, so
		// gift_status is 0 % 7 = 0, day 1, worth 50.
		Assert.Contains ("label \"X 50\"", start ());
		string screen = run (collect);
		Assert.Equal (50, PlayerPrefs.GetInt ("coins"));
		Assert.DoesNotContain ("collect_bonus_btn", screen);
		Assert.Contains ("close_btn", run (back));
		Assert.Contains ("label \"50\"", run (store_btn));
	}

	[Fact]
	public void the_bonus_shows_once_a_day ()
	{
		bonus_collected (1, 0);
		Assert.DoesNotContain ("dailyBonus_bg", start ());
	}

	[Fact]
	public void the_bonus_days_follow_on_and_start_again_after_day_7 ()
	{
		bonus_collected (1, 1);
		// Day 1 yesterday: 1 % 7 = 1, so day 2 pays RewardAmount[1] = 100.
		Assert.Contains ("label \"X100\"", start ());
		run (collect);
		Assert.Equal (100, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (2, PlayerPrefs.GetInt ("last_bonus_day"));
		// Day 7 yesterday: 7 % 7 = 0, so the cycle is back at day 1.
		bonus_collected (7, 1);
		Assert.Contains ("label \"X 50\"", start ());
	}

	[Fact]
	public void share_sends_a_screenshot_and_the_store_link ()
	{
		start_on_main ();
		string screen = run (share);
		string path = Application.persistentDataPath + "/screenshot.png";
		byte[] png = File.ReadAllBytes (path);
		Assert.Equal (new byte[] { 137, 80, 78, 71 }, png[..4]);
		// Offset 16 skips the 8 bytes written first and IHDR's 4-byte length and 4-byte type,
		// landing on the width.
		Assert.Equal (1280, BinaryPrimitives.ReadInt32BigEndian (png.AsSpan (16)));
		Assert.Contains ("android.content.Intent.setAction(android.content.Intent.ACTION_SEND)", screen);
		Assert.Contains ("android.content.Intent.setType(image/png)", screen);
		Assert.Contains ("putExtra(android.content.Intent.EXTRA_STREAM, android.net.Uri.parse(file://" + path + "))", screen);
		Assert.Contains ("putExtra(android.content.Intent.EXTRA_TEXT, " + rate_link + ")", screen);
		Assert.Contains ("currentActivity.startActivity(android.content.Intent)", screen);
	}
}
