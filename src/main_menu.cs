/*
 * Runs the game's front-end menu as an immediate-mode OnGUI screen machine: a set of boolean flags
 * picks which panels draw each frame, buttons flip those flags, and Update maps the Escape key
 * onto the same flags to step back. Layout rectangles are authored for a 1280×800 canvas and
 * scaled to the real screen by a GUI matrix. Mute choices, the unlocked level count and per-type
 * shield counts live in PlayerPrefs, read in Awake and Start and written on toggle. Picking a
 * level hands control to the store component on the same GameObject by setting its
 * is_store_selected flag, which also stops this menu drawing, and ads are requested through
 * SendMessage on tagged objects.
 */
using UnityEngine;
using System.Collections;

public class main_menu : MonoBehaviour 
{
	/// <summary>
	/// Static, so the value survives the scene load started by load_level; Awake resets it to 0 and
	/// the shield panel's play button sets it to 100 + 20 × the chosen shield index.
	/// </summary>
	public static int shield_value;
	/// <summary>
	/// Only the first instance to wake is stored; later instances leave the reference alone.
	/// </summary>
	public static main_menu Instance;

	/// <summary>
	/// Design canvas size; every Rect field is in these units, and OnGUI divides the real screen
	/// size by them to get the scale factors rx and ry.
	/// </summary>
	private float native_width  = 1280;
	private float native_height = 800;
	private float rx;
	private float ry;
	/// <summary>
	/// Panel flags; OnGUI checks them in sequence, so any that are true at once are drawn on top of
	/// one another in that sequence.
	/// </summary>
	private bool is_level_selection;
	private bool is_quit_dia;
	private bool is_mission_selection;
	private bool is_loading;
	private store store_script;
	private bool is_shield_selection;
	private bool is_store_prompt;
	private bool is_setting;
	public  bool is_daily_bonus;
	private int selected_mission;
	private int levels_unlocked;
	public  GameObject ads_obj;
	public  DailyBonusUiController ref_daily_bonus;
	/// <summary>
	/// One count per shield type, indexed 0 to max_type_of_shields - 1, loaded from the PlayerPrefs
	/// keys shield_0, shield_1 and so on.
	/// </summary>
	private int[]    shield_count_array;
	private int 	 max_type_of_shields = 5;
	private int 	 shield_selected;

	/// <summary>
	/// Indexed in parallel with hot_games_btnR and hot_games_btn in the quit dialog, so it needs at
	/// least as many entries as hot_games_btnR.
	/// </summary>
	string[] links = { "https://play.google.com/store/apps/details?id=com.example.studio.game.one",
					   "https://play.google.com/store/apps/details?id=com.example.studio.game.two",
						"https://play.google.com/store/apps/details?id=com.example.studio.game.three" 					   	
					 };

	/// <summary>
	/// Gates the daily bonus collect button; it is cleared after one collection and nothing in this
	/// class sets it back to true.
	/// </summary>
	public bool isAvailable = true;

	public GUISkin skin;
	
	public Texture2D bg;
	public Rect bgR;

	public Texture2D title;
	public Rect titleR;
	
	public GUIStyle play_btn;
	public Rect play_btnR;
	
	public GUIStyle settings_btn;
	public Rect settings_btnR;
	
	public GUIStyle dailyBonus_btn;
	public Rect dailyBonus_btnR;

	public GUIStyle rate_us_btn;
	public Rect rate_us_btnR;
	
	public GUIStyle share_btn;
	public Rect share_btnR;
	
	public GUIStyle more_games_btn;
	public Rect more_games_btnR;

	public GUIStyle store_btn;
	public Rect		store_btnR;
	
	public GUIStyle close_btn;
	public Rect close_btnR;
	
	public Texture2D quit_bg;
	public Rect quit_bgR;
	
	public GUIStyle yes_btn;
	public Rect yes_btnR;

	public GUIStyle no_btn;
	public Rect no_btnR;

	public GUIStyle quit_more_games_btn;
	public Rect quit_more_games_btnR;

	public GUIStyle quit_rate_us_btn;
	public Rect quit_rate_us_btnR;

	public GUIStyle[] hot_games_btn;
	public Rect[] 	  hot_games_btnR; 

	public Texture2D level_selection_bg;
	public Texture2D level_selection_title;
	public Rect level_selection_titleR;
	public GUIStyle level_btn;
	public GUIStyle level_locked_btn;
	public Rect[] level_btnR;
	public GUIStyle back_btn;
	public Rect back_btnR;

	public GUIStyle[] mission_selection_btn;
	public Rect []    mission_selection_btnR;
	public GUIStyle  missionb_selection_locked_btn;

	public Texture2D mission_selection_bg;
	public Texture2D mission_selection_label;
	public Rect mission_selection_labelR;

	public Rect play_btn_onShieldR;
	public GUIStyle[] shield_btn;
	public Rect [] shield_btnR;
	public GUIStyle select_btn;
	public GUIStyle buy_btn;

	public Texture2D store_propmt_bg;
	public Rect      store_prompt_bgR;

	public Texture2D settings_bg;
	public Rect settings_bgR;
	private bool isSoundMute;
	private bool isMusicMute;
	public GUIStyle sound_btn;
	public Rect soundR;
	public Texture2D titleDB;
	public Rect titleDB_R;
	public Texture2D dailyBonus_bg;
	public Rect dailyBonus_bgR;
	public Texture2D Bonus_bg;
	public Rect Bonus_bgR;
	public Texture2D Bonus1;
	public Texture2D Bonus2;
	public Texture2D Bonus3;
	public Texture2D Bonus4;
	public Texture2D Bonus5;
	public Texture2D Bonus6;
	public Texture2D Bonus7;
	public Rect   Bonus_R;
	public GUIStyle collect_bonus_btn;
	public Rect collect_bonusR;
	public Texture2D collect_btnPress;
	public Rect collect_pressR;
	public GUIStyle music_btn;
	public Rect music_btnR;
	public Rect settings_backR;
	public Rect DailyBonus_backR;

	//shareScreenShot
	public Share share_script;
	
	/// <summary>
	/// Runs before Start, so the mute states and the shield counts are ready before the first OnGUI
	/// call.
	/// </summary>
	void Awake ()
	{
		if(share_script == null)
		{
			// Falls back to a scene-wide search only when the inspector left the field empty.
			share_script = (Share)FindObjectOfType(typeof(Share));
		}
		if (Instance == null) 
		{
			Instance = this;
		}
		// -1 means no shield is chosen yet, so shield_value stays 0 unless a select button is
		// pressed.
		shield_value    = 0;
		shield_selected = -1;
		get_shield_count_array ();
		// A stored "yes" means muted; any other value, including a missing key, leaves audio on.
		// The button's normal look is swapped to its active or focused state so the icon shows the
		// current setting.
		if(PlayerPrefs.GetString("Music") == "yes")
		{
			isMusicMute = true;
			music_btn.normal = music_btn.active;
		}
		else
		{
			isMusicMute = false;
			music_btn.normal = music_btn.focused;
		}
		if(PlayerPrefs.GetString("Sound") == "yes")
		{
			isSoundMute = true;
			sound_btn.normal = sound_btn.active;
		}
		else
		{
			isSoundMute = false;
			sound_btn.normal = sound_btn.focused;
		}
	}
	/// <summary>
	/// Reads persistent progress and starts the ad banner; it relies on a store component sitting
	/// on the same GameObject.
	/// </summary>
	void Start ()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		store_script = gameObject.GetComponent<store> ();
		// Seeds first-run progress so level 1 and mission 0 are open from the start.
		if (!PlayerPrefs.HasKey ("levels_unlocked")) 
		{
			PlayerPrefs.SetInt ("levels_unlocked", 1);
		}
		levels_unlocked = PlayerPrefs.GetInt ("levels_unlocked");

		// The banner is requested 3 seconds later and only when an object tagged ads_obj exists;
		// otherwise ads_obj keeps its inspector value.
		if (GameObject.FindGameObjectWithTag ("ads_obj") != null) 
		{
			ads_obj = GameObject.FindGameObjectWithTag ("ads_obj");
			Invoke("CallForDisplayingBanner", 3f);
		}
		// With ads off, the bottom-row buttons drop to the canvas bottom edge: a button 100 units
		// tall gets y = 800 - 100 = 700.
		if (!purchase_succeeded.should_show_ads) 
		{
			play_btnR.y = native_height - play_btnR.height;
			settings_btnR.y = native_height - settings_btnR.height;
			rate_us_btnR.y = native_height - rate_us_btnR.height;
			share_btnR.y =  native_height - share_btnR.height;
			more_games_btnR.y = native_height - more_games_btnR.height;
		}
		print ("start");
	}

	void CallForDisplayingBanner()
	{
			// Clears any other pending call of this method so the banner request goes out once.
			CancelInvoke("CallForDisplayingBanner");
			if (ads_obj != null) 
			{
				ads_obj.SendMessage ("ShowBanner");
			}
	}

	void Update ()
	{
		// Escape closes the topmost open panel in the order settings, level selection, mission
		// selection; with none of those open it toggles the quit dialog.
		if (Input.GetKeyUp (KeyCode.Escape)) 
		{
			if (is_setting) 
			{
				is_setting = false;
			}
			else if (is_level_selection) 
			{
				is_level_selection = false;			
			}

			else if(is_mission_selection)
			{
				is_mission_selection = false;
			}
			else 
			{
				is_quit_dia = !is_quit_dia;
			}
		}
	}
	
	void OnGUI ()
	{

		// The loading branch draws in raw screen pixels, because it returns before the scaling
		// matrix is set.
		if (is_loading) 
		{
			GUI.DrawTexture (bgR, bg);
			GUI.Label (new Rect (Screen.width / 2 - 20, Screen.height / 2 - 20,0,0),"Loading...",skin.customStyles[18]);
			return;
		}
		// While the store screen is active this menu draws nothing, so the store component owns
		// the whole screen.
		if (store_script.is_store_selected) 
		{
			return;
		}

		// With a 1920×1080 screen, rx = 1920 / 1280 = 1.5 and ry = 1080 / 800 = 1.35. Aspect ratio
		// is not kept, so the layout stretches to fill the screen.
		rx = Screen.width / native_width;
		ry = Screen.height / native_height;
		
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (rx, ry, 1));
		
		// The home screen draws only when no panel flag is set; every panel below paints its own
		// background instead.
		if (!is_level_selection && !is_quit_dia && !is_mission_selection && !is_store_prompt && !is_setting&& !is_daily_bonus) 
		{
			GUI.DrawTexture (bgR, bg);
			GUI.DrawTexture (titleR, title);	
			
			// Opens mission selection and asks for an interstitial at the same moment.
			if (GUI.Button (play_btnR, string.Empty, play_btn))		
			{
				Camera.main.SendMessage ("Click");
				is_mission_selection = true;
				show_ads ();
			}

			if (GUI.Button (settings_btnR, string.Empty, settings_btn))
			{ 	
				Camera.main.SendMessage ("Click");
				is_setting = true;
			}

			if (GUI.Button (rate_us_btnR, string.Empty, rate_us_btn))
			{
				Camera.main.SendMessage ("Click");
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.studio.tank.game");
			}

			if (GUI.Button (more_games_btnR, string.Empty, more_games_btn))
			{
				Camera.main.SendMessage ("Click");
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
			}

			// Switches straight to the store screen; from the next frame OnGUI returns early.
			if (GUI.Button (store_btnR, string.Empty, store_btn))
			{
				store_script.is_store_selected = true;
			}

			if (GUI.Button (share_btnR, string.Empty, share_btn))
			{
				Camera.main.SendMessage ("Click");
				share_script.callSharing();
			}
			
			if (GUI.Button (close_btnR, string.Empty, close_btn))
			{
				Camera.main.SendMessage ("Click");
				is_quit_dia = true;
				show_ads ();
			}
		}//end of if here


		//setting screen
		if (is_setting) 
		{
			// Panels use full-canvas rectangles, which cover the whole screen once the matrix is
			// applied.
			GUI.DrawTexture(new Rect(0,0,native_width,native_height), bg);
			GUI.DrawTexture(settings_bgR, settings_bg);
			
			
			if (GUI.Button (soundR, string.Empty, sound_btn))
			{ 
				// Each press flips the mute state and writes it in three places at once: the
				// button look, PlayerPrefs, and the static flag on GameManager1. That way the
				// choice holds both in this run and after a restart.
				if(!isSoundMute)
				{
					Camera.main.SendMessage ("Click");
					sound_btn.normal = sound_btn.active;
					isSoundMute = true;
					PlayerPrefs.SetString("Sound","yes");
					GameManager1.isSoundMute=true;
				}
				else
				{
					Camera.main.SendMessage ("Click");
					sound_btn.normal =  sound_btn.focused;
					isSoundMute = false;
					PlayerPrefs.SetString("Sound","no");
					GameManager1.isSoundMute=false;
				}
			}
			if (GUI.Button (music_btnR, string.Empty, music_btn))
			{ 
				if (!isMusicMute) 
				{
					Camera.main.SendMessage ("Click");
					music_btn.normal = music_btn.active;
					isMusicMute = true;
					PlayerPrefs.SetString("Music","yes");
					GameManager1.isMusicMute=true;
				} 
				else 
				{
					Camera.main.SendMessage ("Click");
					music_btn.normal = music_btn.focused;
					isMusicMute = false;
					PlayerPrefs.SetString("Music","no");
					GameManager1.isMusicMute=false;
				}
			}
			
			if(GUI.Button(settings_backR, string.Empty, back_btn ))
			{
				Camera.main.SendMessage ("Click");
				is_setting = false;
			}
		}

		//dailyBonus screen
		if (is_daily_bonus) 
		{
			// The daily bonus panel is opened from outside this class through the public
			// is_daily_bonus flag.
			GUI.DrawTexture(new Rect(0,0,native_width,native_height), bg);
			GUI.DrawTexture(dailyBonus_bgR, dailyBonus_bg);
			GUI.DrawTexture(titleDB_R, titleDB);
			GUI.DrawTexture(collect_pressR, collect_btnPress);
			// CurrentGiftStatus looks zero-based, so 1 is added to match the DAY1 to DAY7 cases;
			// any result outside 1 to 7 matches no case, and the panel then shows no reward and no
			// collect button.
			int pos = GetComponent<CheckDailyBonuns>().CurrentGiftStatus()+1;
			switch(pos)
			{
			case 1://DAY1
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus1);
				GUI.Label(new Rect(490,70,300,300),"X "+ref_daily_bonus.RewardAmount[0] ,skin.customStyles[4]);
				// isAvailable is tested first, so the collect button is not even drawn once a
				// reward has been taken. Store counts are reloaded right after collection.
				if (isAvailable &&  GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					
					ref_daily_bonus.RewardCollected_Day1();
					Debug.Log("50 coins");
					store.Instance.get_count_of_items ();
					isAvailable = false;
				}
				break;
			}
			case 2://DAY2
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus2);
				GUI.Label(new Rect(490,70,300,300),"X"+ref_daily_bonus.RewardAmount[1]  ,skin.customStyles[4]);
				if (isAvailable  &&  GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					ref_daily_bonus.RewardCollected_Day2();
					Debug.Log("100 coins");
					store.Instance.get_count_of_items ();
					isAvailable = false;
				}
				break;
			}
			case 3://DAY3
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus3);
				GUI.Label(new Rect(490,70,300,300),"X"+ref_daily_bonus.RewardAmount[2]  ,skin.customStyles[4]);
				if (isAvailable  &&  GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					ref_daily_bonus.RewardCollected_Day3();
					store.Instance.get_count_of_items ();
					Debug.Log("150 coins");
					isAvailable = false;
				}
				break;
			}
			case 4://DAY4
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus4);
				GUI.Label(new Rect(490,70,300,300),"X"+ref_daily_bonus.RewardAmount[3]  ,skin.customStyles[4]);
				if (isAvailable &&   GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					ref_daily_bonus.RewardCollected_Day4();
					store.Instance.get_count_of_items ();
					isAvailable = false;
				}
				break;
			}
			case 5://DAY5
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus5);
				GUI.Label(new Rect(490,70,300,300),"X"+ref_daily_bonus.RewardAmount[4]  ,skin.customStyles[4]);
				if (isAvailable &&  GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					ref_daily_bonus.RewardCollected_Day5();
					store.Instance.get_count_of_items ();
					isAvailable = false;
				}
				break;
			}
			case 6://DAY6
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus6);
				GUI.Label(new Rect(490,70,300,300),"X"+ref_daily_bonus.RewardAmount[5]  ,skin.customStyles[4]);
				if (isAvailable &&  GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					ref_daily_bonus.RewardCollected_Day6();
					store.Instance.get_count_of_items ();
					isAvailable = false;
				}
				break;
			}
			case 7://DAY7
			{
				GUI.DrawTexture(Bonus_bgR, Bonus_bg);
				GUI.DrawTexture(Bonus_R, Bonus7);
				GUI.Label(new Rect(490,70,300,300),"X"+ref_daily_bonus.RewardAmount[6]  ,skin.customStyles[4]);
				if (isAvailable &&  GUI.Button (collect_bonusR, string.Empty, collect_bonus_btn)) 
				{
					ref_daily_bonus.RewardCollected_Day7();
					store.Instance.get_count_of_items ();
					isAvailable = false;
				}
				break;
			}

				
			}
			
			// Closing the panel does not reset isAvailable, so reopening it in the same session
			// shows the reward with no collect button.
			if(GUI.Button(DailyBonus_backR, string.Empty, back_btn ))
			{
				Camera.main.SendMessage ("Click");
				is_daily_bonus = false;
			}
		}


		//---------------------QUIT DIALOGE------------------
		if (is_quit_dia) 
		{
			GUI.DrawTexture (quit_bgR, quit_bg);
			
			if (GUI.Button (yes_btnR, string.Empty, yes_btn))
			{
				Camera.main.SendMessage ("Click");
				Application.Quit ();
			}
			
			if (GUI.Button (no_btnR, string.Empty, no_btn)) 
			{
				Camera.main.SendMessage ("Click");
				is_quit_dia = false;
			}		

			if (GUI.Button (quit_more_games_btnR, string.Empty, quit_more_games_btn)) 
			{
				Camera.main.SendMessage ("Click");
				Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");			
			}			
			
			if (GUI.Button (quit_rate_us_btnR, string.Empty, quit_rate_us_btn))
			{
				Camera.main.SendMessage ("Click");
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.studio.tank.game");				
			}		

			// Each hot-game button opens the link with the same index.
			for (int i = 0; i < hot_games_btnR.Length; i++) 
			{
				if (GUI.Button (hot_games_btnR[i], string.Empty, hot_games_btn[i]))
				{
					Camera.main.SendMessage ("Click");
					Application.OpenURL (links[i]);	
				}		
			}
		}//--------------END OF QUIT DIALOGE----------------

		if (is_mission_selection) 
		{
			GUI.DrawTexture(new Rect (0, 0,native_width,native_height), mission_selection_bg);
			GUI.DrawTexture (mission_selection_labelR, mission_selection_label);

			for (int i = 0; i < mission_selection_btnR.Length; i++) 
			{
				// Mission i unlocks once levels_unlocked exceeds 20 × i. With levels_unlocked =
				// 21, missions 0 and 1 are open (21 > 0 and 21 > 20), while mission 2 needs more
				// than 40.
				if(levels_unlocked > i * 20)
				{
					if(GUI.Button(mission_selection_btnR[i],string.Empty , mission_selection_btn[i]))
					{
						Camera.main.SendMessage ("Click");
						selected_mission =i;
						is_mission_selection = false;
						is_level_selection = true;
					}
				}
				else 
				{
					if(GUI.Button(mission_selection_btnR[i],string.Empty , missionb_selection_locked_btn))
					{
						Camera.main.SendMessage ("Click");
					}				
				}
			}

			if(GUI.Button (back_btnR,string.Empty,back_btn)) 
			{
				Camera.main.SendMessage ("Click");
				is_mission_selection = false;
				is_level_selection   = false;				
			}
		}

		if (is_level_selection) 
		{		
			GUI.DrawTexture(new Rect (0, 0,native_width,native_height), level_selection_bg);
			GUI.DrawTexture (level_selection_titleR, level_selection_title);
			
			// Each mission covers 20 consecutive level numbers. Mission 1 starts at 1 + 1 × 20 =
			// 21 and runs to 40.
			int l_no_temp   = 1 + (selected_mission * 20);
			
			// The loop runs from 1 to 20 and indexes level_btnR[i] directly, so level_btnR needs
			// at least 21 entries; index 0 is never drawn.
			for (int i = 1; i <= 20; i++) 
			{
				if (levels_unlocked >= l_no_temp) 
				{
					// A level is playable when its global number is at most levels_unlocked. The
					// button shows the level's number within its mission (1 to 20), not the global
					// number.
					if (GUI.Button (level_btnR[i],string.Empty, level_btn))
					{ 
						Camera.main.SendMessage ("Click");
						GameManager.level_no = l_no_temp;
						
						// Stores the chosen level in GameManager.level_no and then opens the store
						// screen instead of loading the level directly.
						store_script.is_store_selected = true;
					}
					GUI.Label (level_btnR[i],i.ToString() ,skin.customStyles[2]);
				} 
				else 
				{
					if (GUI.Button (level_btnR[i],string.Empty,level_locked_btn)) 
					{
						Camera.main.SendMessage ("Click");
					}	
				}	
				l_no_temp++;
			}
			
			if (GUI.Button (back_btnR, string.Empty, back_btn)) 
			{
				Camera.main.SendMessage ("Click");
				is_level_selection   = false;
				is_mission_selection = true;
			}
		}//---------------------END OF LEVEL SELETION CODE----------------------
		
		
		if (is_shield_selection)
		{
			GUI.DrawTexture(new Rect (0, 0,native_width,native_height), bg);
			for (int i = 0; i < shield_count_array.Length ; i++)
			{
				if(GUI.Button(shield_btnR[i],string.Empty, shield_btn [i]))
				{
					Camera.main.SendMessage ("Click");
				}
				GUI.Label(shield_btnR[i], shield_count_array[i].ToString() ,skin.customStyles[9]);

				// A shield with a count of zero or less shows a buy button; a stocked one shows a
				// select button. Both sit 270 units below the shield's own rectangle.
				if(shield_count_array[i] <=0)
				{
					if(GUI.Button(new Rect (shield_btnR[i].x, shield_btnR[i].y+270,250,60  ),string. Empty,buy_btn ))
					{
						Camera.main.SendMessage ("Click");
					}				
				}
				else 
				{
					if(GUI.Button(new Rect (shield_btnR[i].x, shield_btnR[i].y+270,250,60  ),string. Empty,select_btn ))
					{
						Camera.main.SendMessage ("Click");
						set_btn_display(i);
					}
				}
			}
			
			if (GUI.Button (play_btn_onShieldR, string.Empty, play_btn))		
			{
				Camera.main.SendMessage ("Click");
				if(shield_selected != -1)
				{
					// With shield 2 selected, shield_value = 100 + 2 × 20 = 140; with nothing
					// selected, it keeps the 0 set in Awake.
					shield_value = 100 + (shield_selected * 20);
				}
				StartCoroutine(load_level());
			}
		}

		if (is_store_prompt) 
		{
			GUI.DrawTexture(new Rect (0, 0,native_width,native_height), bg);
			GUI.DrawTexture(store_prompt_bgR,store_propmt_bg);

			// Both answers return to mission selection; yes also switches to the store screen.
			if (GUI.Button (yes_btnR, string.Empty, yes_btn))
			{
				Camera.main.SendMessage ("Click");
				is_store_prompt = false;
				is_mission_selection = true;
				store_script.is_store_selected = true;
			}
			if (GUI.Button (no_btnR, string.Empty, no_btn)) 
			{
				Camera.main.SendMessage ("Click");
				is_store_prompt = false;
				is_mission_selection = true;
			}	
		}
	}//end of ongui here

	/// <summary>
	/// Hides the banner first, then loads scene "1" asynchronously; the coroutine finishes when
	/// loading is done.
	/// </summary>
	IEnumerator load_level()
	{	
		if (ads_obj != null) 
		{
			ads_obj.SendMessage ("HideBanner");
		}
		yield return Application.LoadLevelAsync ("1");
	}

	/// <summary>
	/// Rebuilds the array from PlayerPrefs and writes 0 for any type with no stored key, so every
	/// key exists afterwards.
	/// </summary>
	public void get_shield_count_array()
	{
		shield_count_array = new int[max_type_of_shields];
		for (int i = 0; i < max_type_of_shields; i++)
		{
			if (!PlayerPrefs.HasKey ("shield_"+i.ToString()))
			{
				PlayerPrefs.SetInt ("shield_"+i.ToString () ,0);
			}
			shield_count_array[ i ] = PlayerPrefs.GetInt ("shield_"+i.ToString ());
		}
	}

	/// <summary>
	/// Gives the chosen index the focused look and every other shield the active look, then records
	/// the choice in shield_selected. An index outside the array changes every look to active and
	/// leaves shield_selected as it was.
	/// </summary>
	public void set_btn_display(int selected_item)
	{
		for (int i = 0; i < shield_count_array.Length; i++)
		{
			if(i == selected_item)
			{
				shield_btn[i].normal = shield_btn[i].focused ;
				shield_selected = i;
			}
			else 
			{
				shield_btn[i].normal = shield_btn[i].active ;
			}
		}
	}

	/// <summary>
	/// Picks the level to load and then loads scene "124" synchronously.
	/// </summary>
	public void start_play()
	{
		// A level number of 0 falls back to the highest unlocked level.
		if(GameManager.level_no == 0)
		{
			GameManager.level_no = levels_unlocked;
		}

		// Outside level selection, the highest unlocked level is used even when a level number was
		// already set, so the check above only matters while level selection is open.
		if (!is_level_selection) 
		{
			GameManager.level_no = levels_unlocked;
		}

		// The interstitial is shown only when an object tagged ana_object exists; the banner is
		// hidden on ads_obj at the same time, when Start found one.
		GameObject ob = GameObject.FindGameObjectWithTag ("ana_object");
		if (ob != null) 
		{
			ob.SendMessage("ShowInterstitial");
			if (ads_obj != null) 
			{
				ads_obj.SendMessage("HideBanner");
			}
		}
		
		Application.LoadLevel ("124");
	}

	public void show_ads()
	{
		if (ads_obj != null) 
		{
			// DontRequireReceiver means nothing is reported when the ads object has no
			// ShowInterstitial handler.
			ads_obj.SendMessage ("ShowInterstitial", SendMessageOptions.DontRequireReceiver);
		}

	}

}
