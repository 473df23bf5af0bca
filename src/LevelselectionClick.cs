/*
 * Links one level-selection button to a level name: a click passes the stored name to
 * MainGUIBehaviour, and setting IsLevelPlayable swaps the button between lock and unlock sprites
 * and toggles its collider.
 */
using UnityEngine;

public class LevelselectionClick : MonoBehaviour {

    /// <summary>
    /// Public, so Unity serializes it and each button can be given its level in the inspector.
    /// </summary>
    public string m_sLevelToLoad;
    private bool m_bIsLevelPlayable;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void OnLevelSelectionClick()
    {
        MainGUIBehaviour.OnLevelSelectedClick(m_sLevelToLoad);
    }

    public bool IsLevelPlayable
    {
        get { return m_bIsLevelPlayable; }
        // Both the button's normal sprite and the shown sprite name change together, so the idle
        // look matches.
        set
        {
            m_bIsLevelPlayable = value;
            // A locked level's collider is disabled, a playable level's enabled again.
            if (m_bIsLevelPlayable)
            {
                GetComponent<UIButton>().normalSprite = "gui_level_selection_unlock";
                GetComponent<UISprite>().spriteName = "gui_level_selection_unlock";
                GetComponent<BoxCollider>().enabled = true;
            }
            else
            {
                GetComponent<UIButton>().normalSprite = "gui_level_selection_lock";
                GetComponent<UISprite>().spriteName = "gui_level_selection_lock";
                GetComponent<BoxCollider>().enabled = false;
            }
        }
    }
}
