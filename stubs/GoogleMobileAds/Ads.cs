// Stand-in for the AdMob SDK (GoogleMobileAds, GoogleMobileAds.Api) with the members that
// GoogleMobileAdsImplement calls: an ad loads at once and raises AdLoaded; Show and Hide print
// what they would show, and Destroy what it releases.
using System;
using UnityEngine;

namespace GoogleMobileAds
{
	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message;
	}
}

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }
	public enum Gender { Unknown, Male, Female }

	public class AdSize
	{
		public static AdSize SmartBanner = new AdSize();
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";

		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tagForChildDirectedTreatment) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class Ad
	{
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
		public event EventHandler<GoogleMobileAds.AdFailedToLoadEventArgs> AdFailedToLoad;
		protected string adUnitId;
		protected bool loaded;

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (AdLoaded != null)
				AdLoaded(this, EventArgs.Empty);
		}

		/// <summary>
		/// Releases the native ad: it is no longer loaded.
		/// </summary>
		public void Destroy()
		{
			loaded = false;
			Debug.Log("AdMob: ad " + adUnitId + " destroyed");
		}
	}

	public class BannerView : Ad
	{
		AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void Show() { Debug.Log("AdMob: banner " + adUnitId + " shown at the " + position); }
		public void Hide() { Debug.Log("AdMob: banner " + adUnitId + " hidden"); }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>
		/// A shown interstitial is used up until the next LoadAd.
		/// </summary>
		public void Show()
		{
			Debug.Log("AdMob: interstitial " + adUnitId + " shown");
			loaded = false;
		}
	}
}
