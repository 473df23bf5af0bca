// Stand-in for the Android Native plug-in's native dialog: prints it.
using UnityEngine;

public class AndroidMessage
{
	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("[dialog] " + title + " " + message);
		return new AndroidMessage();
	}
}
