// Stand-in for the Unity engine's immediate-mode GUI (UnityEngine.GUI, GUILayout, GUIStyle, GUISkin,
// GUIContent): nothing is drawn; each label, button and window records its text and place for the
// frame, and a button returns true on the up frame of a click that went down and up inside it, or of
// a press that names it. Positions are pixels from the top-left, window-relative inside a window.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIContent
	{
		public string text;
		public GUIContent(string text) { this.text = text; }
	}

	public class GUIStyle
	{
		public const float LineHeight = 20;
		public string name = "";
		public Font font;
		public RectOffset padding = new RectOffset();
		public RectOffset margin = new RectOffset();
		public TextAnchor alignment;

		// One line height a line.
		public float CalcHeight(GUIContent content, float width) { return content.text.Split('\n').Length * LineHeight; }
	}

	public class GUISkin
	{
		public Font font;
		public GUIStyle label = new GUIStyle(), window = new GUIStyle(), button = new GUIStyle();
	}

	public class GUI
	{
		public delegate void WindowFunction(int id);

		public class Record
		{
			public string kind, text;
			public Rect rect;
		}

		public static GUISkin skin = new GUISkin();
		public static List<Record> drawn = new List<Record>();
		// Set by the host for a frame: the click's place, down or up, and the name of a pressed button.
		public static Vector2 pointer;
		public static bool pointerDown, pointerUp;
		public static string press;
		static HashSet<string> hot = new HashSet<string>();
		static bool used;
		internal static Vector2 offset;
		internal static float layoutY, layoutWidth = Screen.width;

		internal static void BeginFrame()
		{
			drawn.Clear();
			used = false;
			if (pointerDown)
				hot.Clear();
		}

		static Rect Place(string kind, string text, Rect rect)
		{
			Record r = new Record();
			r.kind = kind;
			r.text = text;
			r.rect = new Rect(rect.x + offset.x, rect.y + offset.y, rect.width, rect.height);
			drawn.Add(r);
			return r.rect;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Place("label", text == "" ? style.name : text, position); }

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			Rect r = Place("button", text, position);
			string key = text + r;
			if (pointerDown && r.Contains(pointer))
				hot.Add(key);
			bool hit = !used && (pointerUp && hot.Contains(key) && r.Contains(pointer) || press != null && press == text);
			if (hit)
				used = true;
			return hit;
		}

		public static bool Button(Rect position, string text) { return Button(position, text, skin.button); }

		public static bool Button(Rect position, Texture image, GUIStyle style) { return Button(position, image != null ? image.name : "", style); }

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text, GUIStyle style)
		{
			Place("window", text, clientRect);
			Vector2 outer = offset;
			float outerY = layoutY, outerWidth = layoutWidth;
			offset = new Vector2(outer.x + clientRect.x, outer.y + clientRect.y);
			layoutY = style.padding.top;
			layoutWidth = clientRect.width;
			func(id);
			offset = outer;
			layoutY = outerY;
			layoutWidth = outerWidth;
			return clientRect;
		}

		public static float VerticalScrollbar(Rect position, float value, float size, float topValue, float bottomValue)
		{
			Place("scrollbar", value + " of " + bottomValue, position);
			return value;
		}
	}

	// Stacks its controls down the window, each as tall as its text plus its style's padding.
	public class GUILayout
	{
		public static void BeginVertical() { }

		public static void EndVertical() { }

		static Rect Next(string text, GUIStyle style)
		{
			float height = style.CalcHeight(new GUIContent(text), 0) + style.padding.top + style.padding.bottom;
			Rect r = new Rect(style.margin.left, GUI.layoutY + style.margin.top, GUI.layoutWidth - style.margin.left - style.margin.right, height);
			GUI.layoutY = r.y + height + style.margin.bottom;
			return r;
		}

		public static bool Button(string text, GUIStyle style) { return GUI.Button(Next(text, style), text, style); }

		public static void Label(string text, GUIStyle style) { GUI.Label(Next(text, style), text, style); }

		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text)
		{
			return GUI.Window(id, screenRect, func, text, GUI.skin.window);
		}
	}
}
