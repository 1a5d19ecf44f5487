using UnityEngine;

// On the main camera: the menu's buttons send it "Click".
public class click_sound : MonoBehaviour
{
	void Click ()
	{
		// A stored "yes" means muted, as main_menu stores it.
		if (PlayerPrefs.GetString ("Sound") != "yes")
		{
			GetComponent<AudioSource> ().Play ();
		}
	}
}
