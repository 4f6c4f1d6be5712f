// Stand-in for the Google Mobile Ads plug-in (GoogleMobileAds.Api): ads that load at once and print when shown.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom, TopLeft, TopRight, BottomLeft }

	public enum Gender { Male }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("320x50"), MediumRectangle = new AdSize("300x250"),
			IABBanner = new AdSize("468x60"), Leaderboard = new AdSize("728x90"), SmartBanner = new AdSize("smart");
		readonly string size;

		AdSize(string size) { this.size = size; }

		public override string ToString() { return size; }
	}

	public class AdRequest
	{
		public class Builder
		{
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		readonly string description;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			description = adSize + " banner at " + position;
		}

		/// <summary>
		/// Raises OnAdLoaded at once and never raises OnAdFailedToLoad; the plug-in loads over the
		/// network and reports later.
		/// </summary>
		public void LoadAd(AdRequest request)
		{
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public void Show() { Engine.Print("ad shown: " + description); }

		public void Hide() { Engine.Print("ad hidden: " + description); }
	}

	public class InterstitialAd
	{
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		bool loaded;

		public InterstitialAd(string adUnitId) { }

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}

		public bool IsLoaded() { return loaded; }

		/// <summary>
		/// Only prints here; the plug-in would also raise OnAdOpening and OnAdClosed.
		/// </summary>
		public void Show() { Engine.Print("ad shown: interstitial"); }
	}
}
