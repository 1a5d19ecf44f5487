using UnityEngine;

// The store screen that the menu hands over to, on the menu object.
public class store : MonoBehaviour
{
	public static store Instance;
	public bool is_store_selected;
	private int coins;

	public Texture2D store_bg;
	public Rect store_bgR;
	public GUIStyle coins_label;
	public Rect coinsR;
	public GUIStyle play_btn;
	public Rect play_btnR;
	public GUIStyle back_btn;
	public Rect back_btnR;

	void Awake ()
	{
		Instance = this;
	}

	void Start ()
	{
		get_count_of_items ();
	}

	// The coins that the daily bonus pays into.
	public void get_count_of_items ()
	{
		coins = PlayerPrefs.GetInt ("coins");
	}

	void OnGUI ()
	{
		if (!is_store_selected) 
		{
			return;
		}
		GUI.matrix = Matrix4x4.TRS (new Vector3 (0, 0, 0), Quaternion.identity, new Vector3 (Screen.width / 1280f, Screen.height / 800f, 1));
		GUI.DrawTexture (store_bgR, store_bg);
		GUI.Label (coinsR, coins.ToString (), coins_label);

		if (GUI.Button (play_btnR, string.Empty, play_btn))
		{
			Camera.main.SendMessage ("Click");
			main_menu.Instance.start_play ();
		}

		// The menu shows again the screen it had.
		if (GUI.Button (back_btnR, string.Empty, back_btn))
		{
			Camera.main.SendMessage ("Click");
			is_store_selected = false;
		}
	}
}
