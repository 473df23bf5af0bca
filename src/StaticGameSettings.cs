/*
 * Global flags held in static fields, each true until changed; PreLoadingProcess sets
 * CanUseGooglePlayServices at startup.
 */
using UnityEngine;

public class StaticGameSettings 
{
	
	public static bool BannerActive = true;
    public static bool EndlessMode = true;	
    public static bool CanUseGooglePlayServices = true;
}
