using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// This class draws an integer number.
/// </summary>
public class GUINumber
{
    /// <summary>
    /// Contains the number textures.
    /// </summary>
    private static ArrayList m_aTextures = null;
    /// <summary>
    /// Once the textures have been loaded, the array with the textures is not empty.
    /// </summary>
    private static bool m_bAlreadyLoaded;

    /// <summary>
    /// Initializes this class.
    /// </summary>
    public static void Init()
    {
        // The textures are static and shared by all instances. Init must run before DisplayNumber,
        // because m_aTextures is null until then.
        if (!m_bAlreadyLoaded)
        {
            // loads the textures
            m_aTextures = new ArrayList(9);

            // The load order matters: the list index must equal the digit value.
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/0"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/1"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/2"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/3"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/4"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/5"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/6"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/7"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/8"));
            m_aTextures.Add((Texture2D)Resources.Load("Textures/Numbers/9"));

            m_bAlreadyLoaded = true;
        }
    }

    /// <summary>
    /// Displays the number.
    /// </summary>
    /// <param name="iPos">Position on screen.</param>
    /// <param name="iNumber">Number to display.</param>
    /// <param name="iDim">Each number dimension.</param>
    public void DisplayNumber(Vector2 iPos, int iNumber, float iDim)
    {
        // stringhify the number
        String numberStr = iNumber.ToString();
        int length = numberStr.Length;
        for (int i = 0; i < length; i++)
        {
            // Each character is parsed as a digit to pick its texture. For example, 305 draws
            // textures 3, 0 and 5 at x, x+d and x+2d. A negative number's '-' makes Int32.Parse
            // throw a FormatException.
            GUI.DrawTexture(
                new Rect(iPos.x + iDim * i, iPos.y, iDim, iDim),
                (Texture2D)m_aTextures[Int32.Parse(String.Empty + numberStr[i])]);
        }
    }
}
