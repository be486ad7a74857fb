// Stand-in for the Unity 4 engine (UnityEngine): immediate-mode GUI and the 2D art. Nothing is
// rendered; what each frame drew is kept in GUI.drawn for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public class Drawn
		{
			public string kind, name, text;
			public Rect rect;
		}

		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static List<Drawn> drawn = new List<Drawn>();
		static bool used;

		internal static void begin()
		{
			drawn = new List<Drawn>();
			used = false;
			matrix = Matrix4x4.identity;
		}

		public static void DrawTexture(Rect position, Texture2D image)
		{
			draw("texture", image.name, position, null);
		}

		public static void Label(Rect position, string text, GUIStyle style)
		{
			draw("label", style.name, position, text);
		}

		/// <summary>
		/// True in the frame the mouse is released inside it; only the first button that takes a
		/// click gets it.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			string look = style.normal.name == "normal" ? style.name : style.name + ":" + style.normal.name;
			Rect r = draw("button", look, position, text);
			if (used || !Input.mouse_up || !r.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				return false;
			used = true;
			return true;
		}

		/// <summary>
		/// Keeps the rect in screen space, top-left origin, through GUI.matrix.
		/// </summary>
		static Rect draw(string kind, string name, Rect position, string text)
		{
			Vector3 t = matrix.translation, s = matrix.scale;
			var r = new Rect(position.x * s.x + t.x, position.y * s.y + t.y, position.width * s.x, position.height * s.y);
			drawn.Add(new Drawn { kind = kind, name = name, rect = r, text = text });
			return r;
		}
	}

	public class GUIStyleState
	{
		public string name;

		public GUIStyleState(string name)
		{
			this.name = name;
		}
	}

	public class GUIStyle
	{
		public string name;
		public GUIStyleState normal = new GUIStyleState("normal");
		public GUIStyleState active = new GUIStyleState("active");
		public GUIStyleState focused = new GUIStyleState("focused");

		public GUIStyle(string name)
		{
			this.name = name;
		}
	}

	public class GUISkin
	{
		public GUIStyle[] customStyles;
	}

	/// <summary>
	/// Blank placeholder art with a name.
	/// </summary>
	public class Texture2D : Object
	{
		public Texture2D(string name)
		{
			this.name = name;
		}
	}

	/// <summary>
	/// pixelInset is in screen pixels from the bottom left; the transform's position is not added.
	/// </summary>
	public class GUITexture : Behaviour
	{
		public Texture2D texture;
		public Rect pixelInset;

		public bool HitTest(Vector3 screenPosition)
		{
			return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y));
		}
	}
}
