/*
 * Wraps the GoogleMobileAd plugin in static methods that do nothing unless
 * StaticGameSettings.BannerActive is true. InitBannerSystem sets the ad unit ids, creates the
 * small banner and subscribes to interstitial events, so it must run before ShowBanner. ShowBanner
 * shows or hides the banner and can start a full-screen interstitial, and IsBannerClosed reports
 * whether that interstitial has finished.
 */
using UnityEngine;

public class BannerAdsManager {

	// VARIABILI
	private const string ANDROID_INTERSTITIAL_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private const string ANDROID_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";  
	private const string IOS_INTERSTITIAL_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	private const string IOS_BANNERS_AD_UNIT_ID = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	
	private static GoogleMobileAdBanner m_gmbBannerSmall;
	/// <summary>
	/// Starts true and turns false only from starting an interstitial until its close or
	/// load-failure event fires.
	/// </summary>
	private static bool m_bIsBannerClosed = true;

	// PROPITETA'
	public static bool IsBannerClosed{get{if(StaticGameSettings.BannerActive == false){return true;}return m_bIsBannerClosed;}}

	// COSTRUTTORI
	public BannerAdsManager(){

	}

	// METODI PUBBLICI
	public static void InitBannerSystem()
	{
		if(StaticGameSettings.BannerActive == true)
		{
			GoogleMobileAd.Init();

			GoogleMobileAd.SetBannersUnitID(ANDROID_BANNERS_AD_UNIT_ID,IOS_BANNERS_AD_UNIT_ID,string.Empty);
			GoogleMobileAd.SetInterstisialsUnitID(ANDROID_INTERSTITIAL_AD_UNIT_ID,IOS_INTERSTITIAL_AD_UNIT_ID,string.Empty);

			// Anchored bottom-centre with smart size; ShowBanner calls this object directly, so it
			// must exist first.
			m_gmbBannerSmall = GoogleMobileAd.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);

			GoogleMobileAd.OnInterstitialClosed += OnCloseInterstetial;
			// A failed load also clears the flag, so callers polling IsBannerClosed are not left
			// waiting.
			GoogleMobileAd.OnInterstitialFailedLoading += OnCloseInterstetial;
		}
	}

	private static void OnCloseInterstetial()
	{
		m_bIsBannerClosed = true;
	}

	public static void ShowBanner(bool iSmall, bool iFullScreen)
	{
		if(StaticGameSettings.BannerActive == true)
		{
			if(iSmall == true){
				m_gmbBannerSmall.Show();
			}else{
				m_gmbBannerSmall.Hide();
			}

			if(iFullScreen == true){
				m_bIsBannerClosed = false;
				GoogleMobileAd.StartInterstitialAd();

			}else{
				
			}
		}
	}

	public static void DestroyBanner()
	{
	}

	// CALLBACK
	private static void BannerFailedLoading() 
	{
		UnityEngine.Debug.Log("BannerFailedLoading");
		m_bIsBannerClosed = true;
	}


	private static void BannerFullClosed() {
		m_bIsBannerClosed = true;
	}


}
