// Stand-in for the Unity engine: immediate-mode GUI and its value types. Not the real UnityEngine
// and no renderer: each draw call adds one line to the frame's draw list, which the start prints.
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}


	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
	}


	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "{0:0.##} {1:0.##} {2:0.##} {3:0.##}", x, y, width, height);
		}
	}


	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public static Color black { get { return new Color(0, 0, 0, 1); } }
	}


	public enum TextAnchor { MiddleCenter }


	public class GUIStyleState
	{
		public Color textColor;
	}


	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public TextAnchor alignment;
		public GUIStyleState normal = new GUIStyleState();
	}


	public class GUISkin
	{
		public GUIStyle label = new GUIStyle();
	}


	public static class GUI
	{
		public static Color contentColor;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		// Stand-in only: what this frame's OnGUI calls drew, one line a call.
		public static List<string> drawList = new List<string>();

		public static void DrawTexture(Rect position, Texture image)
		{
			if(image == null)
			{
				Debug.Log("Warning: GUI.DrawTexture without a texture at " + position);
				return;
			}
			drawList.Add("texture " + position + " " + image.name);
		}

		public static void Label(Rect position, string text)
		{
			drawList.Add("label " + position + " " + text);
		}
	}
}
