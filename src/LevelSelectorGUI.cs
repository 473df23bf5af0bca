/*
 * Builds and draws a grid of level buttons with Unity's immediate-mode GUI calls, so Render has to
 * run during the GUI phase. LevelSelectorGUI places each added level in the next grid cell, left
 * to right and then top to bottom. It stores a LevelButton holding that rectangle and its 1-based
 * row and column. Each Render draws every button's background, a clickable button when it is
 * active, up to three stars and its points through GUINumber. A press is recorded and the button's
 * name is turned into a zero-based level index.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelButton
{
	/// <summary>
	/// Set on every DrawButton pass while the button is active, so it reflects only the latest GUI
	/// pass. An inactive button never updates it.
	/// </summary>
	private bool m_bIsPressed = false;
	private bool m_bIsActive = false;
	private int m_iCurrentStars = 0;
	private int m_iPoints = 0;
    private string m_sName = string.Empty;
	private Rect m_rButtonRect;
	
	private float m_fStarWidth = 0;
	private float m_fStarHeight = 0;
	
	private int m_iRow = 0;
	private int m_iColumn = 0;
	
	/// <summary>
	/// Digit size passed to GUINumber, taken from the screen width when the button is built. For
	/// example, an 800-pixel-wide screen gives 40.
	/// </summary>
	private float m_fPointsDim = Screen.width/20;
	
	
	GUINumber m_guiPoints;
	
    /// <summary>
    /// Row and column are the 1-based grid cell assigned by LevelSelectorGUI.AddNewLevel. The
    /// column later places the points text.
    /// </summary>
    public LevelButton(string iName,bool iActive, int iCurrentStars, int iPoints,Rect iRect,int iRow,int iColumn)
	{
        m_sName = iName;
		m_bIsActive = iActive;
		m_iCurrentStars = iCurrentStars;
		m_iPoints = iPoints;
		m_rButtonRect = iRect;
		m_iColumn = iColumn;
		m_iRow = iRow;
		m_guiPoints = new GUINumber();
		
	}
	
	public bool IsPressed
	{
		get
		{
			return this.m_bIsPressed;
		}
	}
	
	public bool Active
	{
		get
		{
			return this.m_bIsActive;
		}
		set
		{
			this.m_bIsActive = value;
		}
	}
	
	public int CurrentStars
	{
		get
		{
			return this.m_iCurrentStars;
		}
		
		set{
			this.m_iCurrentStars = value;
			
		}
	}
	
	public int Points
	{
		get
		{
			return this.m_iPoints;
		}
		set
		{
			this.m_iPoints = value;
		}
	}
	
	public string Name
	{
		get
		{
			return this.m_sName;
		}
		set
		{
			this.m_sName = value;
		}
	}
	
	public Rect ButtonRect
	{
		get
		{
			return this.m_rButtonRect;
		}
		set
		{
			this.m_rButtonRect =  value;
		}
	}
	
	/// <summary>
	/// Stars and points are drawn after the button so they appear on top. DrawPoints also reads
	/// m_fStarHeight, which DrawStars sets earlier in the same call.
	/// </summary>
	public void Render()
	{
		DrawButton();
		DrawStars();
		DrawPoints();
	}
	
	private void DrawButton()
	{
		if(Active)
		{
			GUI.DrawTexture(m_rButtonRect, GameResources.TextureGUIButtonLevelSelectionActive);
			// GUI.Button returns true only on the pass that handles the click, so the flag drops
			// back to false on other passes.
			if(GUI.Button(m_rButtonRect,Name))
            {
                   m_bIsPressed = true;
            }
            else
            {
	               m_bIsPressed = false;
            }
		}
		else
		{
			GUI.DrawTexture(m_rButtonRect, GameResources.TextureGUIButtonLevelSelectionNotActive);
		}
	}
	
	private void DrawStars()
	{
		// Splits the button 3x3. The side stars take one third of each dimension and the middle
		// star takes two thirds, so a 120x120 button gives 40x40 side stars and an 80x80 middle
		// star.
		m_fStarWidth = m_rButtonRect.width/3;
		m_fStarHeight = m_rButtonRect.height/3;
		float iStarHeight = m_fStarHeight * 2; 
		float iStarWidth = m_fStarWidth * 2;
		// The small side stars use the first Y value and the larger middle star uses the second.
		float RelativePositionDownY = Utils.GetYRelativePosition(m_rButtonRect, m_fStarHeight, 3 , 3);
		float RelativePositionUpY = Utils.GetYRelativePosition(m_rButtonRect, iStarHeight, 3 , 3);
		// Stars fill left, then centre, then right. Zero or less draws none, and any value above
		// three still draws only three.
		if(CurrentStars > 0)
		{
			float RelativePositionX1 = Utils.GetXRelativePosition(m_rButtonRect, m_fStarWidth, 3 , 1);
			Rect iStarRect = new Rect(RelativePositionX1,RelativePositionDownY,m_fStarWidth,m_fStarHeight );
			GUI.DrawTexture(iStarRect,GameResources.TextureGUIIconStar);
		}
		
		if(CurrentStars > 1)
		{
			float RelativePositionX2 = Utils.GetXRelativePosition(m_rButtonRect, iStarWidth, 3 , 2);
			Rect iStarRect2 = new Rect(RelativePositionX2,RelativePositionUpY,iStarWidth,iStarHeight );
			GUI.DrawTexture(iStarRect2,GameResources.TextureGUIIconStar);
		}
		
		if(CurrentStars > 2)
		{
			float RelativePositionX3 = Utils.GetXRelativePosition(m_rButtonRect, m_fStarWidth, 3 , 3);
			Rect iStarRect3 = new Rect(RelativePositionX3,RelativePositionDownY,m_fStarWidth,m_fStarHeight );
			GUI.DrawTexture(iStarRect3,GameResources.TextureGUIIconStar);
		}
		
	}
	
	private void DrawPoints()
	{
		// The points are laid out against the whole screen split into three equal columns, using
		// this button's 1-based column as the slot.
		Rect iSuperRect = new Rect(0,0,Screen.width,Screen.height);
        float RelativePositionX = Utils.GetXRelativePosition(iSuperRect, iSuperRect.width/3.0f, 3, m_iColumn);
		float iPointsRectWidth = Screen.width/3;
		
		// Only the x and width of this rectangle are used afterwards.
		Rect iPointsRect = new Rect( RelativePositionX,m_rButtonRect.yMax + m_fStarHeight,iPointsRectWidth,30);

		Vector2 iNumberPosition = new Vector2(0,m_rButtonRect.yMax);
		// Centres the number by treating each digit as m_fPointsDim wide. A 3-digit score with a
		// dim of 40 starts 60 pixels left of the rectangle's centre, at the button's bottom edge.
		iNumberPosition.x = iPointsRect.x + (iPointsRect.width * 0.5f) - (m_fPointsDim * m_iPoints.ToString().Length * 0.5f);
        m_guiPoints.DisplayNumber(iNumberPosition, m_iPoints, m_fPointsDim);
	}	
}

public class LevelSelectorGUI
{
	/// <summary>
	/// Stays -1 until a press. After that it holds the pressed button's name, parsed as an integer,
	/// minus one.
	/// </summary>
	private int m_iLevelSelected = -1;
	
	List<LevelButton> m_aLevelButtons = new List<LevelButton>();
	private Rect m_rBackground = new Rect(0,0,Screen.width,Screen.height);
	
	private bool m_bButtonClicked = false;
	
	private int m_iRows = 4;
	private int m_iColumns = 3;
	/// <summary>
	/// 1-based column for the next added level. m_iRowCount is its 1-based row.
	/// </summary>
	private int m_iButtonCount = 1;
	private float m_btnLvlWidth;
	private float m_btnLvlHeight;
	private int m_iRowCount = 1;
	
	public LevelSelectorGUI(int iRows, int iColumns)
	{
		// Buttons are square, each a quarter of the screen width.
		m_btnLvlWidth = Screen.width/4.0f;
		m_btnLvlHeight =  m_btnLvlWidth;
		m_iRows = iRows;
		m_iColumns = iColumns;
		
	}
	
	public int LevelSelected
	{
		get{return this.m_iLevelSelected;}
	}
	
	public bool ButtonClicked
	{
		get{return this.m_bButtonClicked;}
	}
	
	/// <summary>
	/// Fills row by row. With 3 columns, calls one to three land in row 1, columns 1 to 3, and the
	/// fourth wraps to row 2, column 1. Nothing here caps the row count at m_iRows.
	/// </summary>
	public void AddNewLevel(string iName,bool iActive, int iStars, int iPoints)
	{
        Debug.Log("AddNewLevel " + iName);
		float RelativePositionY = Utils.GetYRelativePosition(m_rBackground, m_btnLvlHeight, m_iRows, m_iRowCount);
		float RelativePositionX = Utils.GetXRelativePosition(m_rBackground, m_btnLvlWidth, m_iColumns, m_iButtonCount);
		
		Rect ButtonRect = new Rect(RelativePositionX,RelativePositionY ,  m_btnLvlWidth,m_btnLvlHeight);
        LevelButton iLevel = new LevelButton(iName, iActive, iStars, iPoints, ButtonRect, m_iRowCount, m_iButtonCount);
		m_aLevelButtons.Add(iLevel);
		if(m_iButtonCount == m_iColumns)
		{
			m_iButtonCount = 1;
			m_iRowCount ++;
		}
		else
		{
			m_iButtonCount++;
		}
	}
	
	public void Render()
	{
		GUI.BeginGroup(new Rect(0,0,Screen.width,Screen.height));
		{
			foreach(LevelButton iLevelButton in m_aLevelButtons)
			{
			
				iLevelButton.Render();
				// IsPressed comes from the Render call just made, so a press is seen in the same
				// GUI pass.
				if(iLevelButton.IsPressed)
				{
					
						// Nothing in this class sets this back to false.
						m_bButtonClicked = true;
						// A non-numeric name makes TryParse write 0, so the decrement gives -1.
						// The name "3" gives 2.
						int.TryParse(iLevelButton.Name, out m_iLevelSelected);
						
						m_iLevelSelected--;
						
						
				}
			}
		}
		GUI.EndGroup();
	}

    /// <summary>
    /// Only logs the given id.
    /// </summary>
    public static void OnLevelSelectedClick(string sLevelID)
    {
        Debug.Log(sLevelID);
    }
}
