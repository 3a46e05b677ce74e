/*
 * Starts Heyzap ads and sets up the shared AdsManager when the scene starts, then offers public
 * no-argument methods that show or hide banners and interstitials or open the mediation test
 * suite. Heyzap-named actions call the Heyzap classes directly; the others go through
 * AdsManager.SharedObject().
 */
using UnityEngine;
using Heyzap;
using Foundation;

public class MediationADS : MonoBehaviour {
	/// <summary>
	/// Set only in Start; the later methods call SharedObject() again instead of reading this
	/// field.
	/// </summary>
	AdsManager manager;
	// Use this for initialization
	void Start () {
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);

		manager = AdsManager.SharedObject();
		// The banner ID and position are assigned before Initialize is called.
		manager.admobBannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
		manager.showBannerAtTop = true;
		manager.DisableLogger();
		manager.Initialize();
	}

	// Update is called once per frame
	void Update () {
	}
	public void MediationAD(){
		HeyzapAds.showMediationTestSuite () ;
	}
	public void InterstitialAD(){
		HZInterstitialAd.show ("default");
	}
	public void Mediationbanner(){
		// Places the Heyzap banner at the top, the same edge the AdMob banner uses through
		// showBannerAtTop.
		HZBannerAd.ShowWithOptions(new HZBannerShowOptions { Position = HZBannerShowOptions.POSITION_TOP });
	}
	public void HideMediationbanner(){
		HZBannerAd.hide ();
	}
	public void AdmobInterstital(){
		AdsManager.SharedObject().ShowAdmobInterstitial();
	}
	public void HideAdmobInterstitial(){
		AdsManager.SharedObject().HideAdmobInterstitial();
	}
	public void Admobbanner(){
		AdsManager.SharedObject().ShowBanner();
	}
	public void HideAdmobbanner(){
		AdsManager.SharedObject().HideBanner();
	}
	public void ChartboostInterstital(){
		AdsManager.SharedObject().ShowChartboostInterstitial();
	}
	public void LeadboltInterstital(){
		AdsManager.SharedObject().ShowLeadboltInterstitial();
	}
	public void HeyzapInterstital(){
		AdsManager.SharedObject().ShowHeyzapInterstitial();
	}
	public void unityAd(){
		AdsManager.SharedObject().ShowUnityADS();
	}
}
