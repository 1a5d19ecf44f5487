/*
 * callSharing starts a coroutine that yields to the end of the frame and captures the screen to a
 * file. It then builds an ACTION_SEND intent that carries the image as a file URI and the store
 * link as text, and starts it from Unity's current activity.
 */
using System.Collections;
using UnityEngine;

// Shares a screenshot of the menu, with the game's store link, through Android's share sheet.
public class Share : MonoBehaviour
{
	private string screenshot_name = "screenshot.png";
	private string store_link = "https://play.google.com/store/apps/details?id=com.example.studio.tank.game";

	public void callSharing ()
	{
		StartCoroutine (share_screenshot ());
	}

	IEnumerator share_screenshot ()
	{
		// The screen is captured once the frame is drawn.
		yield return new WaitForEndOfFrame ();
		Application.CaptureScreenshot (screenshot_name);

		AndroidJavaClass intent_class = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intent = new AndroidJavaObject ("android.content.Intent");
		intent.Call<AndroidJavaObject> ("setAction", intent_class.GetStatic<string> ("ACTION_SEND"));
		intent.Call<AndroidJavaObject> ("setType", "image/png");
		// screenshot_name serves both the capture and this URI, so the path matches the written
		// file only when the capture lands in persistentDataPath.
		AndroidJavaObject uri = new AndroidJavaClass ("android.net.Uri").CallStatic<AndroidJavaObject> ("parse", "file://" + Application.persistentDataPath + "/" + screenshot_name);
		intent.Call<AndroidJavaObject> ("putExtra", intent_class.GetStatic<string> ("EXTRA_STREAM"), uri);
		intent.Call<AndroidJavaObject> ("putExtra", intent_class.GetStatic<string> ("EXTRA_TEXT"), store_link);

		AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		activity.Call ("startActivity", intent);
	}
}
