/*
 * Draws a score panel with GUI calls, so Render must be called from an OnGUI context. For
 * m_fAnDuration seconds after DisplayMessage it fades in a rating icon; at other times it fades in
 * the score, drawn by GUINumber. Each branch resets the other branch's fade state, so every switch
 * between icon and score restarts the fade from transparent.
 */
using UnityEngine;

public class ScoreDisplayGUI 
{
	public enum POINTTYPE
	{
		PT_PERFECT,
		PT_TOOSLOW,
		PT_FAST
	};
	
	float m_fTime;
	
	bool m_bDisplayMsg;
	
	Texture2D m_textureToDisplay;
	
	int m_iCurrentScore = 0;
	int m_iPrevScore;
	
	int m_iScoreToDisplay;
	
	Rect m_rBox;
	
	float m_fIterator;
	float m_fIterator2;
	
	GUINumber m_guiNumber;
	
	float m_fAnDuration = 1.0f;
	
	/// <summary>
	/// This field and m_PointPos read Screen.width when the object is constructed, so they keep
	/// that size if the screen changes later.
	/// </summary>
	float m_fPointDim = Screen.width / 11;
	
	float m_rgbValue;
	float m_rgbValue2;
	
	float m_fInterParam;
	
	public int CurrentScore
	{
		get{return m_iCurrentScore;}
		set
		{
			m_iCurrentScore = value;
		}
	}
	
	Vector2 m_PointPos = new Vector2(Screen.width * 0.6f, 3);
	
	public ScoreDisplayGUI()
	{
		
		// The panel covers the right half of the screen, 40 pixels tall: on an 800-pixel screen
		// both x and width are 400.
		float xpos = Screen.width * 0.5f;
		float ypos = 0;
		float width = xpos;
		float height = 40;
		
		m_rBox = new Rect(xpos, ypos, width, height);
	
		
		m_guiNumber = new GUINumber();

	}
		
	public void Render()
	{
		GUI.Box(m_rBox, string.Empty);
		
		if(Time.time < m_fTime)
		{
			m_fIterator = 0.0f;
			m_rgbValue = 0.0f;
			
			if(m_rgbValue < 1.0f)
			{
				// The fade advances 0.9 per second, so the icon needs about 1.11 s to reach full
				// opacity, slightly longer than the 1 s display window.
				m_fIterator2 += Time.deltaTime * 0.9f;
				m_rgbValue2 = Mathf.Lerp(0,1,m_fIterator2);
			}				
			
			GUI.color = new Color(m_rgbValue2, m_rgbValue2, m_rgbValue2, m_rgbValue2);
			GUI.DrawTexture(m_rBox, m_textureToDisplay);
		}
		else
		{
			m_fIterator2 = 0.0f;
			m_rgbValue2 = 0.0f;
			if(m_rgbValue < 1.0f)
			{
				m_fIterator += Time.deltaTime * 0.9f;
				m_rgbValue = Mathf.Lerp(0,1,m_fIterator);
			}
		
			GUI.color = new Color(m_rgbValue, m_rgbValue, m_rgbValue, m_rgbValue);
			m_guiNumber.DisplayNumber(m_PointPos, m_iCurrentScore, m_fPointDim);
		}
	}
	
	/// <summary>
	/// Restarts the icon window and its fade. A value outside the three cases keeps the previous
	/// texture.
	/// </summary>
	public void DisplayMessage(POINTTYPE iType)
	{
		m_fTime = Time.time + m_fAnDuration;
		m_fIterator2 = 0.0f;
		switch(iType)
		{
			case POINTTYPE.PT_PERFECT:
			  m_textureToDisplay = GameResources.TextureIconPerfect;			
			break;
			case POINTTYPE.PT_FAST:
				m_textureToDisplay = GameResources.TextureIconFast;					
			break;
			case POINTTYPE.PT_TOOSLOW:
				m_textureToDisplay = GameResources.TextureIconTooSlow;	
			break;
		}		
	}
}
