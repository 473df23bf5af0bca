using UnityEngine;

public class LevelselectionClick : MonoBehaviour {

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
        // The level name comes from m_sLevelToLoad as set on this component.
        MainGUIBehaviour.OnLevelSelectedClick(m_sLevelToLoad);
    }

    public bool IsLevelPlayable
    {
        get { return m_bIsLevelPlayable; }
        set
        {
            m_bIsLevelPlayable = value;
            // Only the locked branch touches the collider. The unlocked branch leaves its enabled
            // state as it is.
            if (m_bIsLevelPlayable)
            {
                GetComponent<UIButton>().normalSprite = "gui_level_selection_unlock";
                GetComponent<UISprite>().spriteName = "gui_level_selection_unlock";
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
