// Stand-in for the StartApp ad network, on the ads object: GoogleMobileAdsImplement falls back to
// it with show_start_app_ad when no AdMob interstitial is loaded. It prints the ad it would show.
using UnityEngine;

public class start_app_ads : MonoBehaviour
{
	void show_start_app_ad()
	{
		print("StartApp: interstitial shown");
	}
}
