// Stand-in for the ad service (no ad network here): on the objects tagged "ads_obj" and
// "ana_object", it logs the ad it would show or hide.
using UnityEngine;

public class ad_service : MonoBehaviour
{
	void ShowBanner ()
	{
		Debug.Log (name + ": ShowBanner");
	}

	void HideBanner ()
	{
		Debug.Log (name + ": HideBanner");
	}

	void ShowInterstitial ()
	{
		Debug.Log (name + ": ShowInterstitial");
	}
}
