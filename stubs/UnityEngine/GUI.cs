// Stand-in for the Unity engine, not Unity itself: the immediate-mode GUI records what it draws in a
// frame instead of painting it, and a click that the host puts at a screen point makes the first
// button drawn over it return true, or the toggle flip, once.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUIDraw
	{
		public string kind;
		public Rect rect;
		public string text;
		public string texture;
		public Color color;
		public GUIContent content;
	}

	public enum EventType
	{
		Repaint
	}

	// The host runs OnGUI once a frame, as the Repaint event.
	public class Event
	{
		public static Event current = new Event();
		public EventType type = EventType.Repaint;
	}

	public static class GUI
	{
		public static Color color = Color.white;
		public static GUISkin skin;
		// What the last frame drew, in order.
		public static List<GUIDraw> drawn = new List<GUIDraw>();
		internal static Vector2? click;

		// A click at a GUI point (y down from the top) for the next frame.
		public static void Click(Vector2 point)
		{
			click = point;
		}

		internal static void Begin()
		{
			drawn = new List<GUIDraw>();
			color = Color.white;
		}

		private static bool Draw(string kind, Rect rect, GUIContent content, Texture texture)
		{
			GUIDraw draw = new GUIDraw();
			draw.kind = kind;
			draw.rect = rect;
			draw.content = content;
			draw.text = content != null ? content.text : null;
			Texture image = texture ?? (content != null ? content.image : null);
			draw.texture = image != null ? image.name : null;
			draw.color = color;
			drawn.Add(draw);
			if (click.HasValue && rect.Contains(click.Value) && (kind == "button" || kind == "toggle"))
			{
				click = null;
				return true;
			}
			return false;
		}

		public static void Box(Rect position, string text)
		{
			Box(position, new GUIContent(text));
		}

		public static void Box(Rect position, GUIContent content)
		{
			Draw("box", position, content, null);
		}

		public static void Box(Rect position, GUIContent content, GUIStyle style)
		{
			Box(position, content);
		}

		public static bool Button(Rect position, GUIContent content)
		{
			return Draw("button", position, content, null);
		}

		public static bool Button(Rect position, GUIContent content, GUIStyle style)
		{
			return Button(position, content);
		}

		public static void Label(Rect position, GUIContent content)
		{
			Draw("label", position, content, null);
		}

		public static void Label(Rect position, GUIContent content, GUIStyle style)
		{
			Label(position, content);
		}

		public static bool Toggle(Rect position, bool value, GUIContent content)
		{
			return Draw("toggle", position, content, null) ? !value : value;
		}

		public static bool Toggle(Rect position, bool value, GUIContent content, GUIStyle style)
		{
			return Toggle(position, value, content);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
		{
			Draw("texture", position, null, image);
		}
	}

	[Serializable]
	public class GUIContent
	{
		public string text;
		public Texture image;

		public GUIContent()
		{
		}

		public GUIContent(string text)
		{
			this.text = text;
		}
	}

	[Serializable]
	public class GUIStyle
	{
	}

	public class GUISkin : Object
	{
	}

	public enum ScaleMode
	{
		StretchToFill
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
	}
}
