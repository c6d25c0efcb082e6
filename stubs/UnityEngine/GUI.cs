// Stand-in for Unity's immediate-mode GUI (GUI, GUILayout, GUISkin): each OnGUI pass is written as text lines,
// one line per horizontal group, boxes and labels as their text, buttons as "[n] text" or "[n] <texture name>".
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle box = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin;
	}

	// Positions and sizes are taken and ignored: the console lays the screen out in lines.
	public struct Rect
	{
		public Rect(float x, float y, float width, float height)
		{
		}
	}

	public class GUILayoutOption
	{
	}

	public static class GUILayout
	{
		internal static int click;
		static bool drawing;
		static int buttons;
		static Stack<bool> groups = new Stack<bool>();
		static List<string> lines = new List<string>();
		static List<string> row = new List<string>();

		internal static void BeginPass()
		{
			drawing = true;
			buttons = 0;
			groups.Clear();
			lines.Clear();
		}

		internal static string EndPass()
		{
			Flush();
			drawing = false;
			click = 0;
			return string.Join("\n", lines);
		}

		static void Flush()
		{
			if (row.Count > 0)
				lines.Add(string.Join("  ", row));
			row.Clear();
		}

		static void Begin(bool horizontal)
		{
			if (!drawing)
				return;
			Flush();
			groups.Push(horizontal);
		}

		// Closes whatever group is open, as Unity's layout does.
		static void End()
		{
			if (!drawing)
				return;
			Flush();
			if (groups.Count > 0)
				groups.Pop();
		}

		static void Add(string item)
		{
			if (!drawing)
				return;
			row.Add(item);
			if (groups.Count == 0 || !groups.Peek())
				Flush();
		}

		static bool Press(string label)
		{
			if (!drawing)
				return false;
			buttons++;
			Add("[" + buttons + "] " + label);
			return buttons == click;
		}

		public static void BeginArea(Rect screenRect) { Begin(false); }
		public static void EndArea() { End(); }
		public static void BeginVertical(params GUILayoutOption[] options) { Begin(false); }
		public static void EndVertical() { End(); }
		public static void BeginHorizontal(params GUILayoutOption[] options) { Begin(true); }
		public static void EndHorizontal() { End(); }
		public static void FlexibleSpace() { }

		public static void Box(string text, params GUILayoutOption[] options) { Add(text); }
		public static void Label(string text, params GUILayoutOption[] options) { Add(text); }
		public static bool Button(string text, params GUILayoutOption[] options) { return Press(text.Replace("\n", " ")); }
		public static bool Button(Texture image, params GUILayoutOption[] options) { return Press("<" + image?.name + ">"); }

		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
}
