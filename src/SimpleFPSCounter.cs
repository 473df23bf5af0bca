/*
 * Overlays frame time, frame rate, running min/max/average, screen resolution and memory sizes in
 * the top-left corner using Unity's immediate-mode GUI. Update smooths the frame time, and OnGUI
 * then runs the draw methods in a fixed order. The frame-rate step derives the current rate that
 * the statistics step consumes, and each row's rectangle is placed below the previous row's. A
 * toggle hides all rows at once, while each public flag hides one row; the statistics keep
 * updating while hidden.
 */
using UnityEngine;

public class SimpleFPSCounter : MonoBehaviour
{
    public bool m_ShowFPS = true;
    public bool m_ShowFPSAVG = true;
    public bool m_ShowScreenStats = true;
    public bool m_ShowSystemInfo = true;

    public Color m_TextColor = new Color(0,0,0,1);
    public int m_FontSize = 2;
    private float m_fSpanHeight = 4;

    private float m_fDeltaTIme = 0.0f;
    private int m_iScreenWidth;
    private int m_iScreenHeight;

    private GUIStyle m_guiStyle;

    private float m_fCurrentFPS = 0.0f;
    private float m_fMaxFPS = 0.0f;
    /// <summary>
    /// Starts high so the first reading replaces it.
    /// </summary>
    private float m_fMinFPS = 9999.0f;
    private float m_fAVGFPS = 0.0f;
    private float m_fAVGFPSAcc = 0.0f;
    private int m_iAVGFPSCount = 0;

    private Rect m_rectCheckBox;
    private Rect m_rectFPS;
    private Rect m_rectScreenRes;
    private Rect m_rectFPSAVG;
    private Rect m_rectSystemInfo;
    private Rect m_rectBackground;

    private bool m_bShowAll = true;

    // Use this for initialization
    void Start()
    {
        m_iScreenWidth = Screen.width;
        m_iScreenHeight = Screen.height;

        m_guiStyle = new GUIStyle();

        // The moving average starts from this frame's time rather than from zero.
        m_fDeltaTIme = Time.deltaTime;
    }

    // Update is called once per frame
    void Update()
    {
        // Exponential moving average that moves a tenth of the way toward each new frame time;
        // from 0.016 with a 0.026 frame it becomes 0.017.
        m_fDeltaTIme += (Time.deltaTime - m_fDeltaTIme) * 0.1f;
    }

    void OnGUI()
    {
        m_iScreenWidth = Screen.width;
        m_iScreenHeight = Screen.height;

        DrawCheckbox();

        DrawFPSStats();

        DrawMaxMinAVGFPS();

        DrawScreenResolutionStats();

        DrawDeviceInfo();
    }

    void DrawCheckbox()
    {
        m_rectCheckBox = new Rect(0, 0, m_iScreenWidth, 20);
        GUILayout.BeginArea(m_rectCheckBox);
        m_bShowAll = GUILayout.Toggle(m_bShowAll, "Show FPS");
        GUILayout.EndArea();
    }

    void DrawFPSStats()
    {
        m_rectFPS = new Rect(0, 0 + 30, m_iScreenWidth, (m_iScreenHeight * m_FontSize) / 100f);

        m_guiStyle.alignment = TextAnchor.UpperLeft;
        // Font size is a percentage of screen height using integer division, so a 1080-pixel-high
        // screen at 2 gives 21, while the row heights keep the fraction, 21.6.
        m_guiStyle.fontSize = (m_iScreenHeight * m_FontSize) / 100;
        m_guiStyle.normal.textColor = m_TextColor;

        float fMS = m_fDeltaTIme * 1000.0f;
        // The rate is derived from the smoothed frame time, so 0.017 seconds shows as 17.0 ms and
        // about 59 fps.
        m_fCurrentFPS = 1.0f / m_fDeltaTIme;
        string sText = string.Format("{0:0.0} ms ({1:0.} fps)", fMS, m_fCurrentFPS);

        // Draw FPS explicitly
        if (m_ShowFPS && m_bShowAll)
            GUI.Label(m_rectFPS, sText, m_guiStyle);
    }

    void DrawMaxMinAVGFPS()
    {
        // Find Min FPS reached
        if (m_fCurrentFPS < m_fMinFPS)
            m_fMinFPS = m_fCurrentFPS;

        if (m_fCurrentFPS > m_fMaxFPS)
            m_fMaxFPS = m_fCurrentFPS;

        // AVG FPS since the start of the execution
        m_fAVGFPSAcc += m_fCurrentFPS;
        // This accumulates once per OnGUI call, and Unity can call OnGUI more than once per frame,
        // so this is an average over calls rather than frames.
        m_iAVGFPSCount++;
        m_fAVGFPS = m_fAVGFPSAcc / m_iAVGFPSCount;

        // Rows stack with a 4-pixel gap: with 21.6-pixel rows starting at y 30, this row begins at
        // 55.6 and the next at 81.2.
        m_rectFPSAVG = new Rect(0, m_rectFPS.max.y + m_fSpanHeight, m_iScreenWidth, (m_iScreenHeight * m_FontSize) / 100f);
        string sAVGFPSOut = "Min: [" + ((int)m_fMinFPS).ToString() + "], Max: [" + ((int)m_fMaxFPS).ToString() + "] AVG: [" + ((int)m_fAVGFPS).ToString() + "]";

        if (m_ShowFPSAVG && m_bShowAll)
            GUI.Label(m_rectFPSAVG, sAVGFPSOut, m_guiStyle);
    }

    void DrawScreenResolutionStats()
    {
        m_rectScreenRes = new Rect(0, m_rectFPSAVG.max.y + m_fSpanHeight, m_iScreenWidth, (m_iScreenHeight * m_FontSize) / 100f);
        string sAVGResolution = "Resolution [" + m_iScreenWidth.ToString() + "x" + m_iScreenHeight.ToString() + "]";

        if (m_ShowScreenStats && m_bShowAll)
            GUI.Label(m_rectScreenRes, sAVGResolution, m_guiStyle);
    }

    void DrawDeviceInfo()
    {
        m_rectSystemInfo = new Rect(0, m_rectScreenRes.max.y + m_fSpanHeight, m_iScreenWidth, (m_iScreenHeight * m_FontSize) / 100f);
        string sSystemInfo = "VRAM: [" + SystemInfo.graphicsMemorySize + "] MB, RAM: [" + SystemInfo.systemMemorySize + "] MB";

        if (m_ShowSystemInfo && m_bShowAll)
            GUI.Label(m_rectSystemInfo, sSystemInfo, m_guiStyle);
    }
}
