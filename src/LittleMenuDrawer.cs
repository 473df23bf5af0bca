/*
 * Provides a toggle menu of image buttons built with Unity's immediate-mode GUI. LittleMenuDrawer
 * draws a main button that opens or closes the menu. While the menu is open it draws the child
 * LittleMenuButtons, each placed by AddButton one step further from the main button in the chosen
 * direction. Update must run in the GUI phase on each pass. It leaves in CurrentButtonPressed the
 * id clicked in that pass, or an empty string.
 */
using UnityEngine;
using System.Collections.Generic;


public class LittleMenuButton
{
	private Texture2D m_tImage;
	private string m_sId;
	private Rect m_rRect;
	private float m_fXToReach;
	
	public LittleMenuButton(Texture2D iTexture,string iId, Rect iRect)
	{
		m_tImage = iTexture;
		m_sId = iId;
		m_rRect = iRect;
	}
	
	public Texture2D Image
	{
		get
		{
			return this.m_tImage;
		}
		set
		{
			this.m_tImage = value;
		}
	}
	
	public string Id
	{
		get
		{
			return this.m_sId;
		}
	}
	
	public Rect ButtonRect
	{
		get
		{
			return this.m_rRect;
		}
		set
		{
			this.m_rRect = value;
		}
	}
	
	
	public float XToReach
	{
		get
		{
			return this.m_fXToReach;
		}
		set
		{
			this.m_fXToReach = value;
		}
	}
}
public class LittleMenuDrawer
{
	
	public enum DIRECTION
	{
		D_UP,
		D_DOWN,
		D_LEFT,
		D_RIGHT
	}
	
	
	DIRECTION m_enDirection;
	string m_sCurrentButtonPressed;
	
	List<LittleMenuButton> m_aButtons = new List<LittleMenuButton>();
	Rect m_rRect;
	bool m_bOpen;
	/// <summary>
	/// 1-based slot of the next child, multiplied into the step so each new child sits one slot
	/// further out.
	/// </summary>
	int m_iCount = 1;
	Texture2D m_tTextureMain;
	
	public LittleMenuDrawer(Rect iRect,Texture2D i2dTextureMain,DIRECTION iDirection)
	{
		m_rRect = iRect;
		m_enDirection = iDirection;
		m_tTextureMain = i2dTextureMain;
	}
	
	public DIRECTION Direction
	{
		get
		{
			return this.m_enDirection;
		}
		set
		{
			this.m_enDirection = value;
		}
	}
	
	public string CurrentButtonPressed
	{
		get{return this.m_sCurrentButtonPressed;}
	}
	
	public void Update()
	{
		if(GUI.Button(m_rRect,m_tTextureMain))
		{
			m_bOpen = !m_bOpen;
		}
		
		if(m_bOpen)
		{
			bool iPressed = false;
			foreach(LittleMenuButton iLittleMenu in m_aButtons)
			{
				if(GUI.Button(iLittleMenu.ButtonRect, iLittleMenu.Image))
				{
					m_sCurrentButtonPressed = iLittleMenu.Id;
					iPressed = true;
				}
			}
			// Clears the id on open passes with no click. While the menu is closed, the last value
			// is kept.
			if(!iPressed)
			{
				m_sCurrentButtonPressed = string.Empty;
			}
		}		
	}
	
	/// <summary>
	/// Changes only the first button with a matching id. An unknown id changes nothing.
	/// </summary>
	public void ChangeTextureButton(Texture2D iTexture,string iId)
	{
		
		foreach(LittleMenuButton iLittleMenu in m_aButtons)
		{
			if(iLittleMenu.Id == iId)
			{
				iLittleMenu.Image = iTexture;
				return;
			}
		}
	}
	
	public void AddButton(Texture2D iTexture,string iId)
	{
		// Children are 90% of the main button's size. The step is the main button's full width or
		// height plus 2. For example, a 50-wide button at x 10 opening right puts children at x
		// 62, then 114.
		Rect iRect = new Rect(0,0,m_rRect.width * 0.9f,m_rRect.height * 0.9f);
				
		// Direction is read only when adding, so changing Direction later leaves existing children
		// in place.
		switch(m_enDirection)
		{
				case DIRECTION.D_RIGHT:
				iRect.x = m_rRect.x + (m_rRect.width + 2.0f) * m_iCount;
				iRect.y = m_rRect.yMin;
				break;
				
				case DIRECTION.D_LEFT:
				iRect.x = m_rRect.x - (m_rRect.width + 2.0f) * m_iCount;
				iRect.y = m_rRect.yMin;
				break;
				
				case DIRECTION.D_DOWN:
				iRect.x = m_rRect.x;
				iRect.y = m_rRect.y + (m_rRect.height + 2.0f) * m_iCount;
				break;
				
				case DIRECTION.D_UP:
				iRect.x = m_rRect.x;
				iRect.y = m_rRect.y - (m_rRect.height + 2.0f) * m_iCount;
				break;
		}
		LittleMenuButton iLittleMenuButton = new LittleMenuButton(iTexture,iId,iRect); 
		
		m_aButtons.Add(iLittleMenuButton);
		m_iCount++;
		
	}
	
}
