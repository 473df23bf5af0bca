using UnityEngine;

/// <summary>
/// Attach to the panel with the UIPopupList to automatically make it show a list of languages.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;
	public LanguageSelection() { }

	void Awake () 
	{
		mList = GetComponent<UIPopupList>();
		// Filled in Awake, so the list holds the languages before any Start runs.
		Refresh();
	}

	void Start ()
	{
		EventDelegate.Add(mList.onChange, delegate()
		{
			Localization.language = UIPopupList.current.value;
		});
	}

	/// <summary>
	/// Refresh the label of the popup list.
	/// </summary>
	
	public void Refresh ()
	{
		if (mList != null && Localization.knownLanguages != null)
		{
			// Cleared first so repeated calls do not duplicate entries.
			mList.Clear();

			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);

			mList.value = Localization.language;
		}
	}
}
