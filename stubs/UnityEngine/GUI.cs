// A plain stand-in for the Unity engine, made to run these scripts here; it is not the engine.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class GUIStyle {
		public int fontSize;
	}

	public class GUISkin {
		public GUIStyle label = new GUIStyle();
	}

	public static class GUI {
		public static GUISkin skin = new GUISkin();
		public static List<string> texts = new List<string>();

		public static void Label(Rect position, string text) => texts.Add(text);
		public static void Label(Rect position, Texture image) { }
		public static void Box(Rect position, string text) => texts.Add(text);

		/// <summary>
		/// Returns true only when its text equals Engine.click, unlike Unity, which reports a mouse
		/// click inside the rectangle.
		/// </summary>
		public static bool Button(Rect position, string text) {
			texts.Add(text);
			return text == Engine.click;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text = "";
	}

	public class Button : Component {
		public Action onClick;
	}
}
