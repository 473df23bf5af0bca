// Stand-in for the NGUI plug-in: the widgets, buttons and helpers the game's scripts call, with
// the host example clicking the buttons. Not NGUI's code: a small replacement written from its callers.
using System.Collections.Generic;
using UnityEngine;

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state)
	{
		if (go != null)
			go.SetActive(state);
	}
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	/// <summary>Run when the button is clicked.</summary>
	public List<EventDelegate> onClick = new List<EventDelegate>();
}

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate d = new EventDelegate(callback);
		list.Add(d);
		return d;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray())
			d.callback();
	}
}

public class UIPopupList : MonoBehaviour
{
	/// <summary>The list whose onChange runs.</summary>
	public static UIPopupList current;

	public List<string> items = new List<string>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	string mValue;

	public string value
	{
		get { return mValue; }
		set
		{
			mValue = value;
			current = this;
			EventDelegate.Execute(onChange);
			current = null;
		}
	}

	public void Clear()
	{
		items.Clear();
	}
}
