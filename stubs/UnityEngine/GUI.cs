// Stand-in for the part of Unity's engine that the game calls: the immediate-mode GUI.
// Each call records what it drew in this frame; the first Button drawn that holds this frame's click takes it and returns true.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Drawn
	{
		public string kind;
		public string text;
		public Rect position;
	}

	public static class GUI
	{
		public static GUISkin skin;
		public static List<Drawn> drawn = new List<Drawn>();
		public static Vector2? click;

		public static bool Button(Rect position, string text)
		{
			Draw("button", text, position);
			if (!click.HasValue || !position.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		/// <summary>
		/// Records the texture's name as the button's text, where Unity draws the image itself.
		/// </summary>
		public static bool Button(Rect position, Texture image)
		{
			return Button(position, image.name);
		}

		public static void Label(Rect position, string text)
		{
			Draw("label", text, position);
		}

		public static void Box(Rect position, string text)
		{
			Draw("box", text, position);
		}

		static void Draw(string kind, string text, Rect position)
		{
			drawn.Add(new Drawn { kind = kind, text = text, position = position });
		}
	}
}
