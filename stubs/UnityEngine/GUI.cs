// Stand-in for the Unity engine: immediate-mode GUI. Each call records what it draws (kind, rect,
// text or texture, alpha) for the host's show; buttons and toggles answer the host's taps.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// GUI calls are shifted by nested BeginGroup offsets, and GUILayout gives every control a
	/// fixed 200 by 40 cell, ignoring Width, Height and styles. Unity sizes controls by their
	/// content and options.
	/// </summary>
	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
		public Color textColor;
	}

	public class GUIStyle
	{
		public bool richText;
		public GUIStyleState normal = new GUIStyleState();
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUILayoutOption { }

	public static class GUI
	{
		public static GUISkin skin;
		public static Color color = Color.white;
		static Vector2 offset;
		static Stack<Vector2> groups = new Stack<Vector2>();

		/// <summary>Before each script's OnGUI, as Unity starts each one afresh.</summary>
		internal static void Reset()
		{
			color = Color.white;
			offset = new Vector2(0, 0);
			groups.Clear();
		}

		internal static Rect Place(Rect r)
		{
			return new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
		}

		internal static void Record(string kind, Rect r, string content)
		{
			Engine.drawing.Add(kind + " " + r + " " + content + " a=" + color.a.ToString("0.##"));
		}

		/// <summary>True on the frame a tap goes down inside r (GUI y runs down from the top).</summary>
		internal static bool Tapped(Rect r)
		{
			// True whenever Input.GetMouseButton(0) reports the button inside r, where Unity's
			// GUI.Button gives true once, when a click is released over it.
			return Input.GetMouseButton(0) && r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y));
		}

		internal static string Quote(string text)
		{
			return "\"" + (text ?? "").Replace("\n", "\\n") + "\"";
		}

		static string Name(Texture t)
		{
			return t == null ? "(none)" : t.name;
		}

		public static void Label(Rect r, string text) { Record("Label", Place(r), Quote(text)); }
		public static void Label(Rect r, string text, GUIStyle style) { Label(r, text); }
		public static void Box(Rect r, string text) { Record("Box", Place(r), Quote(text)); }
		public static void DrawTexture(Rect r, Texture t) { Record("DrawTexture", Place(r), Name(t)); }

		public static bool Button(Rect r, string text)
		{
			Rect placed = Place(r);
			Record("Button", placed, Quote(text));
			return Tapped(placed);
		}

		public static bool Button(Rect r, Texture t)
		{
			Rect placed = Place(r);
			Record("Button", placed, Name(t));
			return Tapped(placed);
		}

		public static void BeginGroup(Rect r)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + r.x, offset.y + r.y);
		}

		public static void EndGroup()
		{
			offset = groups.Pop();
		}
	}

	/// <summary>Controls one after another from BeginArea's top left, down a column or across
	/// inside BeginHorizontal, each of one fixed size.</summary>
	public static class GUILayout
	{
		const float W = 200;
		const float H = 40;
		static float x;
		static float y;
		static bool across;
		static Stack<(float, bool)> rows = new Stack<(float, bool)>();

		static Rect Next()
		{
			Rect r = new Rect(x, y, W, H);
			if (across)
				x += W;
			else
				y += H;
			return r;
		}

		public static void BeginArea(Rect r)
		{
			Rect p = GUI.Place(r);
			x = p.x;
			y = p.y;
			across = false;
			rows.Clear();
		}

		public static void EndArea() { }

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
			rows.Push((x, across));
			across = true;
		}

		public static void BeginHorizontal(GUIStyle style, params GUILayoutOption[] options) { BeginHorizontal(); }

		public static void EndHorizontal()
		{
			(float startX, bool outerAcross) = rows.Pop();
			across = outerAcross;
			if (!across)
			{
				x = startX;
				y += H;
			}
		}

		public static Vector2 BeginScrollView(Vector2 position, params GUILayoutOption[] options) { return position; }
		public static void EndScrollView() { }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void Label(string text) { GUI.Record("Label", Next(), GUI.Quote(text)); }

		public static bool Button(string text)
		{
			Rect r = Next();
			GUI.Record("Button", r, GUI.Quote(text));
			return GUI.Tapped(r);
		}

		public static bool Toggle(bool value, string text)
		{
			Rect r = Next();
			bool v = GUI.Tapped(r) ? !value : value;
			GUI.Record("Toggle", r, GUI.Quote(text) + (v ? " on" : " off"));
			return v;
		}
	}
}
