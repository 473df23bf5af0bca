// Stand-in for NGUI's Localization: the known languages are the header row (KEY, then one column a
// language) of Localization.csv beside this file; the language starts as the first of them.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;
	static string mLanguage;

	public static string[] knownLanguages
	{
		get
		{
			if (mLanguages == null)
				mLanguages = File.ReadLines(Path.Combine(AppContext.BaseDirectory, "Localization.csv")).First().Split(',').Skip(1).ToArray();
			return mLanguages;
		}
	}

	public static string language
	{
		get { return mLanguage ?? knownLanguages.FirstOrDefault(); }
		set
		{
			mLanguage = value;
			Debug.Log("[language] " + value);
		}
	}
}
