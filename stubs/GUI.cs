// Stand-in for Unity's IMGUI and screen (no renderer here): each GUI call is recorded as a line
// of the frame's screen, in screen pixels through GUI.matrix. Art is a blank placeholder: a name.
namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix;
		internal static (float x, float y)? click;

		static Rect on_screen (Rect r)
		{
			return new Rect (r.x * matrix.scale.x + matrix.position.x, r.y * matrix.scale.y + matrix.position.y, r.width * matrix.scale.x, r.height * matrix.scale.y);
		}

		static Rect draw (string what, Rect r)
		{
			r = on_screen (r);
			Engine.screen.Add (what + " at " + r.x + "," + r.y + " " + r.width + "x" + r.height);
			return r;
		}

		public static void DrawTexture (Rect position, Texture2D image) => draw ("texture " + image.name, position);

		public static void Label (Rect position, string text, GUIStyle style) => draw ("label \"" + text + "\"", position);

		// True for the first button of the frame that holds the click, which is then used up.
		public static bool Button (Rect position, string text, GUIStyle style)
		{
			Rect r = draw ("button " + style.name + " " + style.normal.background.name, position);
			if (click is (float x, float y) && x >= r.x && x < r.x + r.width && y >= r.y && y < r.y + r.height)
			{
				click = null;
				return true;
			}
			return false;
		}
	}

	public class Texture2D : Object { }

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal, active, focused;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	// Rotation is never used: the identity is all there is.
	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion ();
	}

	// Translation and scale are all the code uses.
	public struct Matrix4x4
	{
		internal Vector3 position, scale;

		public static Matrix4x4 TRS (Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };
	}

	public static class Screen
	{
		// Set by the host.
		public static int width = 1280, height = 800;
		public static int sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
