using UnityEngine;

/// <summary>
/// This class manages the level end box (both to end the game or complete the level).
/// </summary>
public class GUILevelEnd
{
    /// <summary>
    /// The box where all the infos about the level.
    /// Contains infos about points and buttons.
    /// </summary>
    private Rect m_rectLvlBox; 
    /// <summary>
    /// Rectangles for the three possible stars.
    /// </summary>
    private Rect m_rectStar1;
    private Rect m_rectStar2;
    private Rect m_rectStar3;

    /// <summary>
    /// The m_rect main menu.
    /// </summary>
    private Rect m_rectMainMenu;

    /// <summary>
    /// The m_rect replay.
    /// </summary>
    private Rect m_rectReplay;

    /// <summary>
    /// The m_rect next level.
    /// </summary>
    private Rect m_rectNextLvl;

    /// <summary>
    /// The m_rect facebook icon.
    /// </summary>
    private Rect m_rectFacebookIcon;

    /// <summary>
    /// The hightscore rect.
    /// </summary>
    private Rect m_hightscoreRect;

    /// <summary>
    /// The screen rectangle.
    /// </summary>
    private Rect m_rectScreen;

    /// <summary>
    /// The dimension of the point each number.
    /// </summary>
    private float m_fPointsDim = Screen.width / 5;

    /// <summary>
    /// Position on screen where the points are displayed
    /// </summary>
    private Vector2 m_vPointsPos;
    /// <summary>
    /// Infos about the current button pressed.
    /// </summary>
    public enum BUTTON_PRESSED
    {
        BTN_MAINMENU = 0,
        BTN_NEXTLEVEL,
        BTN_REPLAY,
        BTN_FACEBOOK,
        BTN_NONE
    }

    /// <summary>
    /// The current button pressed.
    /// </summary>
    private BUTTON_PRESSED m_enCurrentBtnPressed = BUTTON_PRESSED.BTN_NONE;

    /// <summary>
    /// The object that will handle the drawings of the points.
    /// </summary>
    private GUINumber m_guiNumber; 

    /// <summary>
    /// The alpha token for the box to make the fading.
    /// </summary>
    private float m_rgbValue; 
    private float m_fInterParam;

    /// <summary>
    /// Initializes a new instance of the <see cref="GUILevelEnd"/> class.
    /// Initializes the rectangle infos.
    /// </summary>
    public GUILevelEnd()
    {
        // The screen size is captured once at construction, so the layout does not follow later
        // resolution changes.
        m_rectScreen = new Rect(0.0f, 0.0f, Screen.width, Screen.height);
        // level completed box
        float startPosX, startPosY;
        // The box is a square of 0.7 × screen width, centred on the screen. For a 1000×1600 screen
        // it is 700×700 at (150, 450).
        float dimXYLvlBox = Screen.width * 0.7f;
        float guiLevelCompletedYDim = dimXYLvlBox;
        startPosY = Screen.height * 0.5f - guiLevelCompletedYDim * 0.5f;
        startPosX = Screen.width * 0.5f - dimXYLvlBox * 0.5f;
        m_rectLvlBox = new Rect(
            startPosX,
            startPosY,
            dimXYLvlBox,
            guiLevelCompletedYDim
            );
        // level completed icons stars
        float dimXYStars = dimXYLvlBox * 0.3f;
        float guiIconY = dimXYStars;
        float x = Utils.GetXRelativePosition(
            m_rectLvlBox,
            dimXYStars, 
            3, 
            1);
        float y = Utils.GetYRelativePosition(
            m_rectLvlBox,
            guiIconY,
            3,
            2);

        m_rectStar1 = new Rect(x, y, dimXYStars, guiIconY);

        // The middle star is larger than the outer two: 0.45 versus 0.3 of the box size.
        float dimXYStars2 = dimXYLvlBox * 0.45f;
        float guiIconY2 = dimXYStars2;
        float x2 = Utils.GetXRelativePosition(
            m_rectLvlBox,
            dimXYStars2,
            3,
            2);
        float y2 = Utils.GetYRelativePosition(
            m_rectLvlBox,
            guiIconY2,
            3,
            2);

        m_rectStar2 = new Rect(x2, y2, dimXYStars2, guiIconY2);
        
        float dimXYStars3 = dimXYLvlBox * 0.3f;
        float guiIconY3 = dimXYStars3;
        float x3 = Utils.GetXRelativePosition(
            m_rectLvlBox,
            dimXYStars3,
            3,
            3);
        // This reuses y from the first star, which works because stars 1 and 3 have the same size.
        m_rectStar3 = new Rect(x3, y, dimXYStars3, guiIconY3);

        // points rectangles
        float guiPointsX = dimXYLvlBox;
        // Only the y of this row is kept. The x is recomputed on every draw to centre the digits.
        float guiPointsY = guiLevelCompletedYDim / 3; 
        float guiPointsStartX = startPosX;
        float guiPointsStartY = Utils.GetYRelativePosition(
                m_rectLvlBox,
                guiPointsY,
                3,
                3);
        m_vPointsPos = new Vector2(
            guiPointsStartX,
            guiPointsStartY);

        // three buttons for the level end box
        float guiXBtn = Screen.width * 0.3f;
        float guiYBtn = Screen.height * 0.3f;
        float guiBtnStartY = Utils.GetYRelativePosition(
               m_rectScreen,
               guiYBtn,
               4,
               4);
        float guiBtnStartX1 = Utils.GetXRelativePosition(
            m_rectScreen,
            guiXBtn,
            3, 
            1);
        m_rectMainMenu = new Rect(
            guiBtnStartX1,
            guiBtnStartY, 
            guiXBtn, 
            guiYBtn
            );
        float guiBtnStartX2 = Utils.GetXRelativePosition(
            m_rectScreen,
            guiXBtn,
            3, 
            2);
        // Next level takes column 2 and replay takes column 3 of the same button row.
        m_rectNextLvl = new Rect(
            guiBtnStartX2,
            guiBtnStartY,
            guiXBtn,
            guiYBtn
            );
        float guiBtnStartX3 = Utils.GetXRelativePosition(
            m_rectScreen,
            guiXBtn,
            3, 
            3);
        m_rectReplay = new Rect(
            guiBtnStartX3,
            guiBtnStartY,
            guiXBtn,
            guiYBtn
            );

        // set the initial object for the numbers drawing
        m_guiNumber = new GUINumber();
        
        // highest score box, then icon
        float dimX = Screen.width * 0.9f;
        float dimY = Screen.width;
        float guiHScoreStartY = Screen.height * 0.5f - dimY * 0.5f;
        float guiHScoreStartX = Screen.width * 0.5f - dimX * 0.5f;
        m_hightscoreRect = new Rect(guiHScoreStartX, guiHScoreStartY, dimX, dimY);   

        // for facebook icon
        m_rectFacebookIcon = new Rect(
            m_rectLvlBox.x,
            m_rectLvlBox.y  - Screen.height * 0.1f - 2,
            m_rectLvlBox.width,
            Screen.height * 0.1f
            );
    }

    /// <summary>
    /// Gets the last button pressed.
    /// </summary>
    /// <value>The last button pressed.</value>
    public BUTTON_PRESSED CurrentButtonPressed
    {
        get { return m_enCurrentBtnPressed; }
    }

    /// <summary>
    /// Draw the level completed box.
    /// </summary>
    /// <param name="iStars">Number of start earned completing the level.</param>
    /// <param name="iPoints">Number of points earned completing the level.</param>
    /// <param name="iHighScore">True if is an highscore.</param>
    /// <param name="bButtonActive">True if you can click the button.</param>
    public void DrawLevelCompletedBox(int iStars, int iPoints, bool iHighScore, bool bButtonActive)
    {
        // box fade-in
        if (m_rgbValue < 1.0f)
        {
            // The fade gains 0.8 per second, so it is fully opaque after 1.25 s. It is never
            // reset, so reusing an instance shows the box at full opacity at once.
            m_fInterParam += Time.deltaTime * 0.8f;
            m_rgbValue = Mathf.Lerp(0.0f, 1.0f, m_fInterParam);
        }
        // GUI.color stays set for everything drawn after this call in the same GUI pass.
        GUI.color = new Color(m_rgbValue, m_rgbValue, m_rgbValue, m_rgbValue);

        GUI.DrawTexture(m_rectLvlBox, GameResources.TextureGUILevelCompleted);
        // stars
        if(iStars > 0)
        {
            GUI.DrawTexture(m_rectStar1, GameResources.TextureGUIIconStar);
        }
        if(iStars > 1)
        {
            GUI.DrawTexture(m_rectStar2, GameResources.TextureGUIIconStar);
        }
        if(iStars > 2)
        {
            GUI.DrawTexture(m_rectStar3, GameResources.TextureGUIIconStar);
        }
        // draw points
        m_vPointsPos.x = m_rectLvlBox.x + (m_rectLvlBox.width * 0.5f) - (m_fPointsDim * iPoints.ToString().Length * 0.5f);
        m_guiNumber.DisplayNumber(m_vPointsPos, iPoints, m_fPointsDim);
        // buttons
        if (bButtonActive)
        {
            // The else-if chain records at most one press per call. The value stays set, since
            // nothing in this class resets it to BTN_NONE.
            if (GUI.Button(m_rectMainMenu, GameResources.TextureGUIBtnMainMenu))
            {
                m_enCurrentBtnPressed = BUTTON_PRESSED.BTN_MAINMENU;
            }
            else if (GUI.Button(m_rectReplay, GameResources.TextureGUIBtnNextLevel))
            {
                m_enCurrentBtnPressed = BUTTON_PRESSED.BTN_REPLAY;
            }
            else if (GUI.Button(m_rectNextLvl, GameResources.TextureGUIBtnReplay))
            {
                m_enCurrentBtnPressed = BUTTON_PRESSED.BTN_NEXTLEVEL;
            }
        }
        else
        {
            // While the buttons are inactive, the label occupies the replay button's rectangle.
            GUI.Label(m_rectReplay, "Loading... ");
        }
    }

    /// <summary>
    /// Draws the level game over box.
    /// </summary>
    public void DrawLevelGameOverBox()
    {
        // box fade-in
        float alpha = Mathf.Lerp(0.0f, 1.0f, (Time.time * Time.deltaTime) * 10);

        // Only alpha changes here. The current tint is kept.
        GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, alpha);
        GUI.DrawTexture(m_rectLvlBox, GameResources.TextureGUILevelGameOver);
        // buttons
        if (GUI.Button(m_rectMainMenu, GameResources.TextureGUIBtnMainMenu))
        {
            m_enCurrentBtnPressed = BUTTON_PRESSED.BTN_MAINMENU;
        }
        else if (GUI.Button(m_rectReplay, GameResources.TextureGUIBtnNextLevel))
        {
            m_enCurrentBtnPressed = BUTTON_PRESSED.BTN_REPLAY;
        }
    }
}
