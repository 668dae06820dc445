// Stand-in for the Unity engine, not the engine: immediate GUI with no renderer; each call is recorded.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
		public GUIStyle button = new GUIStyle();
	}

	// One thing drawn: its kind, its rect on the screen and its text or texture name.
	public class GUICall
	{
		public string kind;
		public Rect rect;
		public string text;

		public override string ToString()
		{
			return kind + " \"" + text + "\" " + rect;
		}
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		static readonly GUISkin defaultSkin = new GUISkin();
		static GUISkin current;
		// What the last frame's OnGUI drew, and the clicks not yet taken by a button.
		public static readonly List<GUICall> drawn = new List<GUICall>();
		internal static readonly List<(float x, float y)> clicks = new List<(float x, float y)>();
		static float offsetX, offsetY;

		// Set to null, the default skin comes back.
		public static GUISkin skin
		{
			get { return current ?? defaultSkin; }
			set { current = value; }
		}

		static void Record(string kind, Rect rect, string text)
		{
			drawn.Add(new GUICall { kind = kind, rect = new Rect(rect.x + offsetX, rect.y + offsetY, rect.width, rect.height), text = text });
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record("DrawTexture", position, image.name);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			DrawTexture(position, image);
		}

		public static void Label(Rect position, string text)
		{
			Record("Label", position, text);
		}

		// True once for each click inside the rect.
		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text);
			int i = clicks.FindIndex(c => c.x - offsetX >= position.x && c.x - offsetX < position.x + position.width
				&& c.y - offsetY >= position.y && c.y - offsetY < position.y + position.height);
			if (i < 0)
				return false;
			clicks.RemoveAt(i);
			return true;
		}

		// Calls func with the clicks made relative to the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Record("Window", clientRect, text);
			offsetX = clientRect.x;
			offsetY = clientRect.y;
			func(id);
			offsetX = offsetY = 0;
			return clientRect;
		}
	}
}
