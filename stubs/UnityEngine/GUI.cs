// Stand-in for the Unity engine's immediate-mode GUI: nothing is drawn, what would be is recorded in
// Host.drawn, and a control changes only when the host presses it by its text.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class GUIStyle
	{
		public int fontSize;
	}

	public class GUISkin : Object
	{
	}

	public class GUILayoutOption
	{
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin;
		// The host's presses: a control's text, or for a slider or text area the label drawn just
		// before it, with the value the control returns once (true for a button).
		public static Dictionary<string, object> presses = new Dictionary<string, object>();
		private static string lastLabel = "";
		internal static Stack<Rect> groups = new Stack<Rect>();

		// Recorded in screen coordinates: a group moves what is drawn in it.
		internal static void Record(Rect rect, string text, Texture image)
		{
			foreach (Rect g in groups)
			{
				rect.x += g.x;
				rect.y += g.y;
			}
			Host.drawn.Add((text ?? "", (null != image) ? image.name : "", rect));
		}

		internal static T Press<T>(string text, T value)
		{
			object pressed;
			if (null == text || !presses.TryGetValue(text, out pressed))
			{
				return value;
			}
			presses.Remove(text);
			return (T)Convert.ChangeType(pressed, typeof(T));
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(position);
		}

		public static void EndGroup()
		{
			groups.Pop();
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			Record(position, "", image);
		}

		public static void Label(Rect position, string text, GUIStyle style = null)
		{
			Record(position, text, null);
			lastLabel = text;
		}

		public static bool Button(Rect position, string text)
		{
			Record(position, text, null);
			return Press(text, false);
		}

		public static bool Toggle(Rect position, bool value, string text)
		{
			Record(position, text, null);
			return Press(text, value);
		}

		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Record(position, value.ToString(), null);
			return Press(lastLabel, value);
		}

		public static string TextArea(Rect position, string text)
		{
			Record(position, text, null);
			return Press(lastLabel, text);
		}
	}

	public static class GUILayout
	{
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }

		public static void BeginArea(Rect screenRect)
		{
		}

		public static void EndArea()
		{
		}

		public static void BeginHorizontal(params GUILayoutOption[] options)
		{
		}

		public static void EndHorizontal()
		{
		}

		public static void Space(float pixels)
		{
		}

		public static Vector2 BeginScrollView(Vector2 scrollPosition)
		{
			return scrollPosition;
		}

		public static void EndScrollView()
		{
		}

		public static void Box(Texture image, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Record(new Rect(), "", image);
		}

		public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
		{
			GUI.Label(new Rect(), text, style);
		}
	}
}
