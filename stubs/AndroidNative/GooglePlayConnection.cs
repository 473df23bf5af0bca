// Stand-in for the Android Native plug-in's Google Play games connection: signs in at once unless
// the setting PLAY_SIGNIN is "fail". Not the plug-in's code: written from its callers.
using System;
using UnityEngine;

public class GooglePlayConnectionResult
{
	public int code;
	public bool IsSuccess { get { return code == 0; } }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	public static GPConnectionState state = GPConnectionState.STATE_UNCONFIGURED;

	public void connect()
	{
		GooglePlayConnectionResult result = new GooglePlayConnectionResult();
		if (Environment.GetEnvironmentVariable("PLAY_SIGNIN") == "fail")
		{
			result.code = 4;
			state = GPConnectionState.STATE_DISCONNECTED;
			Debug.Log("[google play] sign-in refused");
		}
		else
		{
			state = GPConnectionState.STATE_CONNECTED;
			Debug.Log("[google play] signed in as " + GooglePlayManager.Instance.player.name);
		}
		if (ActionConnectionResultReceived != null)
			ActionConnectionResultReceived(result);
	}
}
