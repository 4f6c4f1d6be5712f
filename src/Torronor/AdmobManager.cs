/*
 * Shows AdMob banner and interstitial ads from one object that is kept across scene loads. Start
 * calls LoadAdmob, which runs only when loadAdmob is set. It maps the inspector size choice to an
 * AdSize, requests a banner if the config allows it, and in timer mode requests an interstitial
 * and starts the repeating show. The show and hide methods act on the bannerView and interstitial
 * fields, which only the Request methods fill, so a request must come first. In count mode,
 * callers invoke ShowInterstitial once per event, and numberView counts those calls toward the
 * configured threshold.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

namespace Torronor {
    /// <summary>
    /// <para>管理Banner和Interstitial广告.</para>
    /// </summary>
    public class AdmobManager : Singleton<AdmobManager> {
		/// <summary>
		/// Supplies the bannerShow, interShow, showType, interNumberShow and interTimeShow settings
		/// read throughout, so it must be assigned before Start runs LoadAdmob.
		/// </summary>
		public AdmobConfig admobConfig;
		/// <summary>
		/// 广告显示位置.<para>可用成员:<br></br>
		/// AdPosition.Top;<br></br>
		/// AdPosition.Bottom;<br></br>
		/// AdPosition.TopLeft;<br></br>
		/// AdPosition.TopRight;<br></br>
		/// AdPosition.BottomLeft.</para>
		/// </summary>
		public AdPosition admobPosition;
		/// <summary>
		/// 广告大小.<para>可用成员:<br></br>
		/// Banner: 产生标准横幅，以320像素宽50像素高.<br></br>
		/// MediumRectangle: 产生中矩形横幅，300 x 250像素.<br></br>
		/// IABBanner:Internet广告局（IAB）全尺寸横幅尺寸；468点宽60像素高.<br></br>
		/// Leaderboard: 产生排行榜横幅，在728×90像素.<br></br>
		/// SmartBanner: 产生一个智能横幅.</para>
		/// </summary>
		public AdBannerSize adSizeType;
		/// <summary>
		/// When false, LoadAdmob does nothing, so no banner or interstitial is requested.
		/// </summary>
		public bool loadAdmob;
		/// <summary>
		/// When true, the banner is hidden as soon as it loads, and it stays hidden until
		/// ShowBanner is called.
		/// </summary>
		public bool hideOnLoad;
		BannerView bannerView;
        InterstitialAd interstitial;
        AdSize adSize;

        /// <summary>
        /// Counts ShowInterstitial calls in count mode and is reset to 0 after each show attempt.
        /// </summary>
        int numberView = 0;
        /// <summary>
        /// Both ad unit ids come from EncryptManager.decode, and an empty result makes the matching
        /// Request method return without creating an ad.
        /// </summary>
        string BANNER_ID = EncryptManager.decode("FRQDFRgZAxEbCltNF0JdWBpZW19BRRlNW18fTltQQEQdQlpaGFE=");
        string INTERSTITIAL_ID = EncryptManager.decode("FRQDFRgZAxEbCltNF0JdWBpZW19BRRlNW18fTllbRU0eTV1cGFk=");

        /// <summary>
        /// 切换场景时保留自身.
        /// </summary>
        public override void Awake() {
            base.Awake();

            DontDestroyOnLoad(gameObject);
        }

		void Start () {
			LoadAdmob ();
		}

		public void LoadAdmob()
		{
			if (loadAdmob) {
				// This mapping must run before RequestBanner, which reads adSize when it builds
				// the BannerView.
				switch (adSizeType) {
				case AdBannerSize.Banner:
					adSize = AdSize.Banner;
					break;
				case AdBannerSize.MediumRectangle:
					adSize = AdSize.MediumRectangle;
					break;
				case AdBannerSize.IABBanner:
					adSize = AdSize.IABBanner;
					break;
				case AdBannerSize.Leaderboard:
					adSize = AdSize.Leaderboard;
					break;
				case AdBannerSize.SmartBanner:
					adSize = AdSize.SmartBanner;
					break;
				}
				if (admobConfig.bannerShow) {
					RequestBanner ();
				}
				// In timer mode the interstitial is requested once here and then scheduled. In
				// count mode nothing is requested here, so RequestInterstitial has to be called
				// elsewhere before a show.
				if (admobConfig.showType == (int)ShowType.ShowTimer) {
					RequestInterstitial ();
					ShowInterstitial ();
				}
			}
		}

		public void ShowBanner()
        {
			// Returns without showing when the config disables banners, and a bannerView that was
			// never requested is ignored.
			if (!admobConfig.bannerShow) {
				return;
			}
            if (bannerView != null) {
                bannerView.Show();
            }
        }

        public void HideBanner()
        {
            if (bannerView != null)
            {
                bannerView.Hide();
            }
        }

        public void ShowInterstitial()
		{
			if (!admobConfig.interShow) {
				return;
			}
			// With interNumberShow 3, the first two calls only raise numberView to 1 and 2. The
			// third reaches 3, calls InterShow and resets the count to 0, whether or not an ad was
			// loaded.
			if (admobConfig.showType == (int)ShowType.ShowNumber) {
				numberView++;
				if (numberView >= admobConfig.interNumberShow) {
					InterShow ();
					numberView = 0;
				}
			} else if (admobConfig.showType == (int)ShowType.ShowTimer) {
				// Calls the method named by the decoded string every interTimeShow seconds, with
				// the first call after the same delay. Each call in this mode adds another
				// repeating schedule.
				InvokeRepeating (EncryptManager.decode("PxtaERo6Rg4Z"), admobConfig.interTimeShow, admobConfig.interTimeShow);
			}
        }

		//展示不依赖配置文件
		public void ShowInterstitialDirect()
		{
			// Skips the config checks and the counter, and shows only when the ad reports it is
			// loaded; otherwise it just logs.
			if (interstitial.IsLoaded()) {
				interstitial.Show();
			} else {
				print(EncryptManager.decode("PxtaERoaWggaARcZDh0bSUAOGkgEEE8QEUlXBBpG"));
			}
		}

		//根据类型展示插页
		private void InterShow()
        {
            if (interstitial.IsLoaded())
            {
				interstitial.Show ();
				// In timer mode, after a show, schedules the method named by the decoded string to
				// run 10 seconds later.
				if (admobConfig.showType == (int)ShowType.ShowTimer) {
					Invoke (EncryptManager.decode("JBBfAQ0aWigAHBMHXQABHUcAAg=="), 10);
				}
            }
            else
            {
				print(EncryptManager.decode("PxtaERoaWggaARcZDh0bSUAOGkgEEE8QEUlXBBpG"));
            }
        }

        public void RequestBanner()
        {
            if (string.IsNullOrEmpty(BANNER_ID))
            {
                return;
            }
            // The BannerView reads adSize and admobPosition, so LoadAdmob's size mapping must have
            // run first.
            string adUnitId = BANNER_ID;
            // Create a banner with the configured size and position.
			bannerView = new BannerView (adUnitId, adSize, admobPosition);

            // Register for ad events.
            bannerView.OnAdLoaded += HandleAdLoaded;
            // Registers the handlers below, and only HandleAdLoaded changes state, through
            // hideOnLoad.
            bannerView.OnAdFailedToLoad += HandleAdFailedToLoad;
            bannerView.OnAdOpening += HandleAdOpened;
            bannerView.OnAdClosed += HandleAdClosing;

            // Load a banner ad.
            bannerView.LoadAd(createAdRequest());
        }

        public void RequestInterstitial()
        {
            if (string.IsNullOrEmpty(INTERSTITIAL_ID))
            {
                return;
            }
            string adUnitId = INTERSTITIAL_ID;
            // Create an interstitial.
			interstitial = new InterstitialAd(adUnitId);

            // Register for ad events.
            interstitial.OnAdLoaded += HandleInterstitialLoaded;
            interstitial.OnAdFailedToLoad += HandleInterstitialFailedToLoad;
            interstitial.OnAdOpening += HandleInterstitialOpened;
            interstitial.OnAdClosed += HandleInterstitialClosed;

            // Load an interstitial ad.
            interstitial.LoadAd(createAdRequest());
        }

        // Returns an ad request with custom ad targeting.
        private AdRequest createAdRequest()
        {
            // Every request carries the same fixed test devices, keyword, targeting values and
            // extra, because nothing here is taken from the config.
            AdRequest.Builder builder = new AdRequest.Builder();
            return builder.AddTestDevice("SIMULATOR")
                          .AddTestDevice(EncryptManager.decode("RkQcR1xcGFZWUTc3bTAtLx5QXFtCQBhDUFBvIy0sMzM="))
                          .AddKeyword(EncryptManager.decode("ERRDEQ=="))
                          .SetGender(Gender.Male)
                          .SetBirthday(new DateTime(1985, 1, 1))
                          .TagForChildDirectedTreatment(false)
                          .AddExtra(EncryptManager.decode("FRpCGxo2TAY="), EncryptManager.decode("TzcdRC4v"))
                          .Build();
        }

        #region Banner callback handlers

        public void HandleAdLoaded (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMbwUiBxcRSxBIDFgEABxWB0sXDQBYBApG"));
			// Hiding right after the load keeps the banner off screen until a later ShowBanner
			// call.
			if (hideOnLoad) {
				HideBanner ();
			}
		}

		public void HandleAdFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
			// Appends the SDK's failure message to the logged text.
			print(EncryptManager.decode("PhRAEAQMaAAHBBMRehs6DE0EBx4TNEpUDR9LDxpIBBBNEQEfSwVOHx8BRlQFDF0SDw8TTw4=") + args.Message);
		}

		public void HandleAdOpened (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMbwUhGBMbSxBIDFgEABxWB0sXDQBYBAo="));
		}

		void HandleAdClosing (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMbwUtBBkGRxoPSUsXCwYCVVwRCwxHFwsM"));
		}

		public void HandleAdClosed (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMbwUtBBkGSxBIDFgEABxWB0sXDQBYBAo="));
		}

		public void HandleAdLeftApplication (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMbwUiDRABbwQYBUcCDxwfGkBUDR9LDxpIBBBNEQEfSwU="));
		}

		#endregion

		#region Interstitial callback handlers

		/// <summary>
		/// The interstitial handlers change no state and only write to the log.
		/// </summary>
		public void HandleInterstitialLoaded (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMZw8aDQQGWh0cAE8NIgcXEUsQSAxYBAAcVgdLFw0AWAQKRg=="));
		}

		public void HandleInterstitialFailedToLoad (object sender, AdFailedToLoadEventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMZw8aDQQGWh0cAE8NKAkfGUsQPAZiDg8MVhBYEQYdDhMLCxMcWBEMSVkIGgBWGEsHGwhJBFRI") + args.Message);
		}

		public void HandleInterstitialOpened (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMZw8aDQQGWh0cAE8NIRgTG0sQSAxYBAAcVgdLFw0AWAQK"));
		}

		void HandleInterstitialClosing (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMZw8aDQQGWh0cAE8NLQQZBkcaD0lLFwsGAlVcEQsMRxcLDA=="));
		}

		public void HandleInterstitialClosed (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMZw8aDQQGWh0cAE8NLQQZBksQSAxYBAAcVgdLFw0AWAQK"));
		}

		public void HandleInterstitialLeftApplication (object sender, EventArgs args)
		{
			print(EncryptManager.decode("PhRAEAQMZw8aDQQGWh0cAE8NIg0QAW8EGAVHAg8cHxpAVA0fSw8aSAQQTREBH0sF"));
		}

		#endregion
	}
}
