/*
 * Shows a rich-text log along the bottom of the screen through Unity's immediate-mode GUI, fed by
 * static methods that any code can call without holding a reference. AddConsoleText appends tagged
 * fragments to one static string shared by every instance, and ClearConsole empties it. OnGUI
 * draws the scroll view first and then the toggle and Clear row. The console draw computes the
 * area rectangle that the button row reuses, so the row stays where it was last placed while the
 * console is hidden.
 */
using UnityEngine;

public class SimpleDebugConsole : MonoBehaviour
{
    public float m_HeightPercSize = 20.0f;
    private float m_fHeight;

    private Rect m_rectDebugConsole;
    private Vector2 m_vScrollPosition;

    private GUIStyle m_guiStyle;
    private GUIStyle m_guiBackgroundStyle;

    private Texture2D m_text2DCurrent;

    private bool m_bShowConsole = true;

    private static string m_sCurrentDebugText;

    // Use this for initialization
    void Start()
    {
        m_text2DCurrent = (Texture2D)Resources.Load("Textures/tex_gray_25");
        m_guiStyle = new GUIStyle();
        m_guiStyle.richText = true;

        m_guiBackgroundStyle = new GUIStyle();
        m_guiStyle.normal.background = m_text2DCurrent;

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnGUI()
    {
        if (m_bShowConsole)
            DrawGUIConsole();

        DrawGUICheckButton();
    }


    public static void ClearConsole()
    {
        m_sCurrentDebugText = string.Empty;
    }


    /// <summary>
    /// Tags nest with bold outside italic; for example AddConsoleText("hi", true, true) appends a
    /// newline and then &lt;b&gt;&lt;color=#ffffffff&gt;hi&lt;/color&gt;&lt;/b&gt;.
    /// </summary>
    public static void AddConsoleText(string iText, bool iNewLine = true, bool iBold = false, bool iItalic = false, string iColor = "#ffffffff")
    {
        if (iNewLine)
            m_sCurrentDebugText += "\n";

        if (iBold)
            m_sCurrentDebugText += @"<b>";

        if (iItalic)
            m_sCurrentDebugText += @"<i>";

        m_sCurrentDebugText += "<color=" + iColor + ">" + iText + "</color>";

        if (iItalic)
            m_sCurrentDebugText += @"</i>";

        if (iBold)
            m_sCurrentDebugText += @"</b>";

    }

    private void DrawGUICheckButton()
    {
        GUILayout.BeginArea(m_rectDebugConsole);

        GUILayout.BeginHorizontal();

        m_bShowConsole = GUILayout.Toggle(m_bShowConsole, "Show Console");

        if (GUILayout.Button("Clear"))
            ClearConsole();

        GUILayout.EndHorizontal();

        GUILayout.EndArea();
    }

    void DrawGUIConsole()
    {
        // At the default 20 percent on a 1080-pixel-high screen this gives 216, so the area starts
        // at y 864.
        m_fHeight = m_HeightPercSize / 100.0f * Screen.height;

        m_rectDebugConsole = new Rect(0, Screen.height - m_fHeight, Screen.width, m_fHeight);

        GUILayout.BeginArea(m_rectDebugConsole);

        m_vScrollPosition = GUILayout.BeginScrollView(m_vScrollPosition, GUILayout.Width(Screen.width), GUILayout.Height(m_fHeight));

        m_guiBackgroundStyle.normal.background = m_text2DCurrent;
        GUILayout.BeginHorizontal(m_guiBackgroundStyle);

        GUILayout.Label(m_sCurrentDebugText);

        GUILayout.EndHorizontal();

        GUILayout.EndScrollView();

        GUILayout.EndArea();
    }
}
