// The host's part: builds the menu scene as Unity's Inspector would, with blank placeholder art,
// and runs a frame after each typed command, printing what it draws and logs.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class menu_scene
{
	// Rects on 1280x800: name x y width height, and for arrays count columns dx dy.
	const string layout = @"
bgR 0 0 1280 800
titleR 340 40 600 200
store_btnR 20 20 180 90
close_btnR 1170 20 90 90
settings_btnR 60 560 200 110
rate_us_btnR 300 560 200 110
play_btnR 540 560 200 110
share_btnR 780 560 200 110
more_games_btnR 1020 560 200 110
back_btnR 40 680 150 90
settings_bgR 290 150 700 500
soundR 440 330 160 160
music_btnR 680 330 160 160
settings_backR 40 680 150 90
dailyBonus_bgR 240 100 800 600
titleDB_R 440 140 400 100
Bonus_bgR 490 220 300 300
Bonus_R 540 270 200 200
collect_pressR 490 560 300 100
collect_bonusR 490 560 300 100
DailyBonus_backR 40 680 150 90
quit_bgR 240 100 800 600
hot_games_btnR 340 160 180 150 3 3 220 0
quit_more_games_btnR 340 380 200 90
quit_rate_us_btnR 740 380 200 90
yes_btnR 340 520 200 90
no_btnR 740 520 200 90
mission_selection_labelR 340 40 600 120
mission_selection_btnR 100 250 320 320 3 3 380 0
level_selection_titleR 340 20 600 120
level_btnR 150 170 130 100 21 7 150 150
shield_btnR 40 100 220 250 5 5 250 0
play_btn_onShieldR 540 600 200 110
store_prompt_bgR 240 100 800 600
store_bgR 0 0 1280 800
coinsR 540 300 200 80";

	static readonly Dictionary<string, int> style_counts = new Dictionary<string, int> { { "hot_games_btn", 3 }, { "mission_selection_btn", 3 }, { "shield_btn", 5 } };

	static GUIStyle style (string name)
	{
		GUIStyleState state (string s) => new GUIStyleState { background = new Texture2D { name = name + "." + s } };
		return new GUIStyle { name = name, normal = state ("normal"), active = state ("active"), focused = state ("focused") };
	}

	static readonly Dictionary<string, Rect[]> rect_fields = layout.Split ('\n', StringSplitOptions.RemoveEmptyEntries).Select (l => (l + " 1 1 0 0").Split (' ')).ToDictionary (w => w[0], w =>
	{
		float[] v = w.Skip (1).Take (8).Select (float.Parse).ToArray ();
		return Enumerable.Range (0, (int) v[4]).Select (i => new Rect (v[0] + i % v[5] * v[6], v[1] + (int) (i / v[5]) * v[7], v[2], v[3])).ToArray ();
	});

	// Every GUIStyle and Texture2D field is named after the field; Rects come from the layout.
	static void inspect (MonoBehaviour behaviour)
	{
		foreach (FieldInfo f in behaviour.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof (GUIStyle))
				f.SetValue (behaviour, style (f.Name));
			else if (f.FieldType == typeof (GUIStyle[]))
				f.SetValue (behaviour, Enumerable.Range (0, style_counts[f.Name]).Select (i => style (f.Name + i)).ToArray ());
			else if (f.FieldType == typeof (Texture2D))
				f.SetValue (behaviour, new Texture2D { name = f.Name });
			else if (f.FieldType == typeof (Rect) && rect_fields.ContainsKey (f.Name))
				f.SetValue (behaviour, rect_fields[f.Name][0]);
			else if (f.FieldType == typeof (Rect[]))
				f.SetValue (behaviour, rect_fields[f.Name]);
		}
	}

	// Loads the menu scene anew.
	public static void build ()
	{
		Engine.Reset ();
		GameObject main_camera = new GameObject ("Main Camera") { tag = "MainCamera" };
		main_camera.AddComponent<Camera> ();
		main_camera.AddComponent<AudioSource> ();
		main_camera.AddComponent<click_sound> ();
		new GameObject ("ads_obj") { tag = "ads_obj" }.AddComponent<ad_service> ();
		new GameObject ("ana_object") { tag = "ana_object" }.AddComponent<ad_service> ();

		GameObject menu = new GameObject ("menu");
		main_menu main = menu.AddComponent<main_menu> ();
		inspect (main);
		main.skin = new GUISkin { customStyles = Enumerable.Range (0, 19).Select (i => style ("custom" + i)).ToArray () };
		inspect (menu.AddComponent<store> ());
		menu.AddComponent<CheckDailyBonuns> ();
		main.ref_daily_bonus = menu.AddComponent<DailyBonusUiController> ();
		menu.AddComponent<Share> ();
	}

	// Runs one command and a frame after it; returns what the frame drew and logged.
	public static string run (string command)
	{
		string[] w = command.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ())
		{
		case "click":
			Engine.Frame ((float.Parse (w[1]), float.Parse (w[2])));
			break;
		case "esc":
			Engine.Frame (null, KeyCode.Escape);
			break;
		case "wait":
			Time.time += float.Parse (w[1]);
			Engine.Frame (null);
			break;
		default:
			return "commands: click X Y, esc, wait SECONDS\n";
		}
		string frame = string.Join ("\n", Engine.screen.Concat (Engine.log.Select (l => "log: " + l))) + "\n";
		Engine.log.Clear ();
		return frame;
	}

	// Ends at the end of input, on Application.Quit, or when a level is loaded.
	public static void Main ()
	{
		build ();
		Console.Write (run ("wait 0"));
		string line;
		while (!Application.quitting && Application.loadedLevel == null && (line = Console.ReadLine ()) != null)
		{
			Console.Write ("> " + line + "\n" + run (line));
		}
	}
}
