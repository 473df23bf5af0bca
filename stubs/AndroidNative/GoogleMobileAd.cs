// Stand-in for the Android Native plug-in's mobile ads: a banner that is shown or hidden, and an
// interstitial that prints that it shows and is closed by the player at once. Not the plug-in's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GoogleMobileAdBanner
{
	public bool IsShown { get; private set; }
	public void Show() { IsShown = true; }
	public void Hide() { IsShown = false; }
}

public static class GoogleMobileAd
{
	public static event Action OnInterstitialClosed;
	public static event Action OnInterstitialFailedLoading;

	public static List<GoogleMobileAdBanner> banners = new List<GoogleMobileAdBanner>();

	public static void Init() { }
	public static void SetBannersUnitID(string android, string ios, string wp8) { }
	public static void SetInterstisialsUnitID(string android, string ios, string wp8) { }

	public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner banner = new GoogleMobileAdBanner();
		banners.Add(banner);
		return banner;
	}

	public static void StartInterstitialAd()
	{
		Debug.Log("[ad] interstitial shows; the player closes it");
		if (OnInterstitialClosed != null)
			OnInterstitialClosed();
	}
}
