// Stand-in for Unity's immediate-mode GUI, Graphics.DrawTexture, Screen and textures: what is drawn each frame is
// recorded in Engine.Drawn, and GUI.Button answers the example's pending click.
using System.Globalization;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public enum TextureFormat { Alpha8, RGB24, RGBA32, ARGB32 }

	public class Texture : Object
	{
		public int width, height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		/// <summary>
		/// SetPixel and Apply do nothing in this stub, so a texture holds no pixels. In Unity they
		/// set pixel data and upload it.
		/// </summary>
		public void SetPixel(int x, int y, Color color) { }
		public void Apply() { }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), focused = new GUIStyleState(), hover = new GUIStyleState(), active = new GUIStyleState();
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin
	{
		public GUIStyle button = new GUIStyle();
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		/// <summary>Lower depth is on top and takes input first; Unity keeps each script's last value.</summary>
		public static int depth
		{
			get { return Engine.current == null ? 0 : Engine.current.guiDepth; }
			set { if (Engine.current != null) Engine.current.guiDepth = value; }
		}

		public static void DrawTexture(Rect rect, Texture texture)
		{
			Engine.Drawn.Add("texture " + (texture == null ? "none" : texture.name ?? "unnamed") + " " + Text(rect));
		}

		public static void Label(Rect rect, string text, GUIStyle style) { Engine.Drawn.Add("label " + text + " " + Number(rect.x) + " " + Number(rect.y)); }

		public static bool Button(Rect rect, string text)
		{
			Engine.Drawn.Add("button " + Text(rect));
			if (Input.clickUsed || Input.click == null || !rect.Contains(Input.click.Value)) return false;
			Input.clickUsed = true;
			return true;
		}

		static string Text(Rect r) { return Number(r.x) + " " + Number(r.y) + " " + Number(r.width) + " " + Number(r.height); }
		static string Number(float f) { return f.ToString("0.#", CultureInfo.InvariantCulture); }
	}

	public static class Graphics
	{
		public static void DrawTexture(Rect rect, Texture texture) { GUI.DrawTexture(rect, texture); }
		/// <summary>
		/// The source rect and the border sizes are ignored and the whole rect is recorded. In
		/// Unity they select part of the texture and keep its edges unscaled.
		/// </summary>
		public static void DrawTexture(Rect rect, Texture texture, Rect source, int left, int right, int top, int bottom) { GUI.DrawTexture(rect, texture); }
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Screen
	{
		public static int width { get; internal set; } = 1920;
		public static int height { get; internal set; } = 1200;
		public static int sleepTimeout;
	}
}
