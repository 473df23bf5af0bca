/*
 * Decides at startup whether Google Play services can be used, then loads the MainGUI scene. On
 * Android SDK level 17 or higher it subscribes to the connection result and connects. Below that
 * level it turns the services off and loads the scene at once. The handler unsubscribes itself,
 * records success or failure, and then loads the scene.
 */
using UnityEngine;

public class PreLoadingProcess : MonoBehaviour 
{
	void Start () 
	{
		InitGooglePlayProcess();
	}
	
	void InitGooglePlayProcess()
	{		      
		if(getSDKInt()>16)
		{
     	  // Initialize Google Play Connection;
          GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
          SA_Singleton<GooglePlayConnection>.Instance.connect();
		  }
		else
		{
			StaticGameSettings.CanUseGooglePlayServices = false;
			Application.LoadLevel("MainGUI");
		}		
	}
	
	void ActionConnectionResultReceived (GooglePlayConnectionResult iResult)
    {        		
        // Unsubscribing first stops a later result from loading the scene a second time.
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
		
        if(iResult.IsSuccess) 
		{
			StaticGameSettings.CanUseGooglePlayServices = true;		
		}
		else
		{
			StaticGameSettings.CanUseGooglePlayServices = false;	
		}
		
		Application.LoadLevel("MainGUI");
    }
	
	int getSDKInt()
    {
        using (AndroidJavaClass clsVersion = new AndroidJavaClass("android.os.Build$VERSION"))
        {
            return clsVersion.GetStatic<int>("SDK_INT");
        }
    }
	
	void Update () 
	{	
	}
}
