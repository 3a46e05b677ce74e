// Stand-ins for the Heyzap and AdsManager ad services: they show no ads. Each prints one line when
// a banner shows or hides (only when that changes) and when an interstitial or the test suite is
// shown.
using System;

namespace Heyzap {

	public static class HeyzapAds {
		public const int FLAG_NO_OPTIONS = 0;

		/// <summary>
		/// This stub does nothing and ignores the publisher ID and options, whereas the Heyzap SDK
		/// starts its ad services here.
		/// </summary>
		public static void start(string publisherId, int options)
		{
		}

		public static void showMediationTestSuite()
		{
			Console.WriteLine("ad: Heyzap mediation test suite shown");
		}
	}

	public static class HZInterstitialAd {
		public static void show(string tag)
		{
			Console.WriteLine("ad: Heyzap interstitial shown (" + tag + ")");
		}
	}

	public class HZBannerShowOptions {
		public const string POSITION_TOP = "top";
		public string Position;
	}

	public static class HZBannerAd {
		static bool shown;

		public static void ShowWithOptions(HZBannerShowOptions options)
		{
			if (!shown)
				Console.WriteLine("ad: Heyzap banner shown (" + options.Position + ")");
			shown = true;
		}

		public static void hide()
		{
			if (shown)
				Console.WriteLine("ad: Heyzap banner hidden");
			shown = false;
		}
	}
}

namespace Foundation {

	public class AdsManager {
		static AdsManager shared;

		public string admobBannerID;
		public bool showBannerAtTop;
		bool bannerShown;

		public static AdsManager SharedObject()
		{
			if (shared == null)
				shared = new AdsManager();
			return shared;
		}

		public void DisableLogger()
		{
		}

		public void Initialize()
		{
		}

		public void ShowBanner()
		{
			if (!bannerShown)
				Console.WriteLine("ad: AdMob banner shown (" + (showBannerAtTop ? "top" : "bottom") + ")");
			bannerShown = true;
		}

		public void HideBanner()
		{
			if (bannerShown)
				Console.WriteLine("ad: AdMob banner hidden");
			bannerShown = false;
		}

		public void ShowAdmobInterstitial()
		{
			Console.WriteLine("ad: AdMob interstitial shown");
		}

		public void HideAdmobInterstitial()
		{
		}

		public void ShowChartboostInterstitial()
		{
			Console.WriteLine("ad: Chartboost interstitial shown");
		}

		public void ShowLeadboltInterstitial()
		{
			Console.WriteLine("ad: Leadbolt interstitial shown");
		}

		public void ShowHeyzapInterstitial()
		{
			Console.WriteLine("ad: Heyzap interstitial shown");
		}

		public void HideHeyzapInterstitial()
		{
		}

		public void ShowUnityADS()
		{
			Console.WriteLine("ad: Unity Ads video shown");
		}
	}
}
