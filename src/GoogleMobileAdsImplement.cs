/*
 * Keeps one AdMob controller alive across scene loads. It shows a bottom banner in scene 0, hides
 * it in other scenes, and keeps an interstitial loaded so it can be shown on demand. Awake uses a
 * static flag so only the first instance persists. Start loads the interstitial and, half a second
 * later, builds and shows the banner. Each request destroys the previous ad object, subscribes the
 * handlers and loads with the shared request from createAdRequest.
 */
using System;

using GoogleMobileAds;
using GoogleMobileAds.Api;

using UnityEngine;

public class GoogleMobileAdsImplement : MonoBehaviour {
	private BannerView bannerView;
	private InterstitialAd interstitial;
	private static bool objCreated = false;
	public string adBackgroundColor = "9B30FF";
    private static bool isStartSessionAnalytics = false;

	/// <summary>
	/// Unity calls this on the surviving instance after each scene load. Index 0 rebuilds the
	/// banner and shows it half a second later, and any other index hides the current banner.
	/// </summary>
	void OnLevelWasLoaded(int level){
		if(level == 0){  
			RequestBanner (); 
			Invoke ("ShowBanner", 0.5f);
		}else{
			HideBanner ();
		}
	}

	void Awake(){  
		// objCreated is static, so it outlives the copies that are destroyed. The first instance
		// sets it and persists, and every later instance removes itself.
		if(!objCreated) { 
			DontDestroyOnLoad (gameObject);
			objCreated = true;
		} else {
			Destroy (gameObject); //pri kadoj menja sceny ide poziv postojecem  objektu, nema duple reklame
		}
	}

	void Start () {
		// Invoke works by method name, so renaming InitBannerForSingleObj, ShowBanner or
		// RequestInterstitial silently breaks these delayed calls.
		Invoke ("InitBannerForSingleObj", 0.5f);
		RequestInterstitial ();
	}

	void InitBannerForSingleObj (){
		RequestBanner();
		Invoke ("ShowBanner", 0.5f);
	}

	private static int ads_counter = 0;

	public void ShowInterstitial(){
		ads_counter++;
		// When an interstitial is ready it is shown, and a fresh one is requested 0.5 s later.
		// Otherwise show_start_app_ad is sent to components on this GameObject, and the current
		// interstitial loads again.
		if (interstitial.IsLoaded()) {
			print("Admob- Showing Interstitial Ad");
			interstitial.Show();
			Invoke ("RequestInterstitial", 0.5f);
		} else{
            gameObject.SendMessage("show_start_app_ad");
		  interstitial.LoadAd(createAdRequest() );
		}
	}
	
	public void ShowBanner(){		
		print("Admob- Showing Banner Ad");
		bannerView.Show ();
	}
	
	public void HideBanner(){
		print("Admob- Hide Banner Ad");
		bannerView.Hide();
	}

	private void RequestBanner(){
		string adUnitId = "ca-app-pub-0000000000000000/0000000001";

		// Destroying the old view before replacing it keeps a single native banner alive.
		if(bannerView != null)
			bannerView.Destroy();
		bannerView = new BannerView(adUnitId, AdSize.SmartBanner, AdPosition.Bottom);
		
		bannerView.AdLoaded += HandleAdLoaded;
		bannerView.AdFailedToLoad += HandleAdFailedToLoad;
		bannerView.AdOpened += HandleAdOpened;
		bannerView.AdClosing += HandleAdClosing;
		bannerView.AdClosed += HandleAdClosed;
		bannerView.AdLeftApplication += HandleAdLeftApplication;
		
		bannerView.LoadAd(createAdRequest());
	}

	
	private void RequestInterstitial(){
		string adUnitId;
		// The int overload excludes the upper bound, so random is 0 or 1 and each ad unit is
		// picked about half the time.
		int random = UnityEngine.Random.Range (0, 2);
		if(random == 0)
			adUnitId = "ca-app-pub-0000000000000000/0000000002";
		else
			adUnitId = "ca-app-pub-0000000000000000/0000000003";
		if(interstitial != null)
			interstitial.Destroy();
		interstitial = new InterstitialAd(adUnitId);
		
		interstitial.AdLoaded += HandleInterstitialLoaded;
		interstitial.AdFailedToLoad += HandleInterstitialFailedToLoad;
		interstitial.AdOpened += HandleInterstitialOpened;
		interstitial.AdClosing += HandleInterstitialClosing;
		interstitial.AdClosed += HandleInterstitialClosed;
		interstitial.AdLeftApplication += HandleInterstitialLeftApplication;
		
		interstitial.LoadAd(createAdRequest());
	}
	
	// Returns an ad request with custom ad targeting.
	private AdRequest createAdRequest() {
		// Every banner and interstitial load goes through this request. adBackgroundColor is read
		// at call time, so a change applies from the next load.
		return new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)
				.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
				.AddKeyword("game")
				.SetGender(Gender.Male)
				.SetBirthday(new DateTime(1985, 1, 1))
				.TagForChildDirectedTreatment(false)
					.AddExtra("color_bg", adBackgroundColor)
				.Build();
	}

	#region BANNER CALLBACK HANDLERS
	
	/// <summary>
	/// The banner handlers only log. They are subscribed in RequestBanner.
	/// </summary>
	public void HandleAdLoaded (object sender, EventArgs args)
	{
		print ("Admob- HandleAdLoaded event received.");
	}
	
	public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleFailedToReceiveAd event received with message: " + args.Message);
	}

	public void HandleAdOpened (object sender, EventArgs args)
	{
		print("Admob- HandleAdOpened event received");
	}
	
	void HandleAdClosing (object sender, EventArgs args)
	{
		print("Admob- HandleAdClosing event received");
	}

	public void HandleAdClosed (object sender, EventArgs args)
	{
		print("Admob- HandleAdClosed event received");
	}
	
	public void HandleAdLeftApplication (object sender, EventArgs args)
	{
		print("Admob- HandleAdLeftApplication event received");
	}
	
	#endregion

	#region INTERSTITIAL CALLBACK HANDLERS
	
	public void HandleInterstitialLoaded (object sender, EventArgs args)
	{
		print ("Admob- HandleInterstitialLoaded event received.");
	}
	
	public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
	{
		print("Admob- HandleInterstitialFailedToLoad event received with message: " + args.Message);
	}
	
	public void HandleInterstitialOpened (object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialOpened event received");
	}
	
	void HandleInterstitialClosing (object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosing event received");
	}
	
	public void HandleInterstitialClosed (object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialClosed event received");
		// This reloads the same interstitial object once it closes.
		interstitial.LoadAd(createAdRequest());
	}

	public void HandleInterstitialLeftApplication (object sender, EventArgs args)
	{
		print("Admob- HandleInterstitialLeftApplication event received");
	}
	
	#endregion
}
