// Stand-in for the Unity engine, which can't run here: camera, screen, immediate GUI, sprites, sound
// and animator flags, none of them drawn or played; sounds are printed. Not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public static class Screen {
		public static int width = 800;
		public static int height = 600;
	}

	/// <summary>An orthographic camera looking along z.</summary>
	public class Camera : Behaviour {
		public float orthographicSize = 5f;

		/// <summary>The camera tagged MainCamera.</summary>
		public static Camera main {
			get {
				GameObject g = GameObject.FindGameObjectWithTag("MainCamera");
				return g == null ? null : g.GetComponent<Camera>();
			}
		}

		/// <summary>Viewport (0 to 1 from the bottom left, z the distance from the camera) to world.</summary>
		public Vector3 ViewportToWorldPoint(Vector3 v) {
			Vector3 p = transform.position;
			float h = 2 * orthographicSize, w = h * Screen.width / Screen.height;
			return new Vector3(p.x + (v.x - 0.5f) * w, p.y + (v.y - 0.5f) * h, p.z + v.z);
		}

		/// <summary>Viewport to screen pixels, counted from the bottom left.</summary>
		public Vector3 ViewportToScreenPoint(Vector3 v) {
			return new Vector3(v.x * Screen.width, v.y * Screen.height, v.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s) {
			return ViewportToWorldPoint(new Vector3(s.x / Screen.width, s.y / Screen.height, s.z));
		}
	}

	/// <summary>Records what is drawn in a frame; a button is pressed by the click that the host made in it.</summary>
	public static class GUI {
		public static readonly List<string> drawn = new List<string>();
		/// <summary>A click in the next frame, in pixels with y from the top.</summary>
		public static Vector2? click;

		public static void Label(Rect position, string text, GUIStyle style) {
			drawn.Add("label " + text);
		}

		public static bool Button(Rect position, string text) {
			drawn.Add("button " + text.Replace("\n", " ") + " " + position);
			return click.HasValue && position.Contains(click.Value);
		}
	}

	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUITexture : Behaviour {
		public Rect pixelInset;
	}

	/// <summary>A named blank placeholder.</summary>
	public class Sprite : Object {
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	/// <summary>A named blank placeholder.</summary>
	public class AudioClip : Object {
		public AudioClip(string name) {
			this.name = name;
		}
	}

	public class AudioSource : Behaviour {
		/// <summary>Prints the clip's name on standard output.</summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) {
			Console.WriteLine("sound " + clip.name);
		}
	}

	/// <summary>Keeps the flags that the scripts set.</summary>
	public class Animator : Behaviour {
		public readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) {
			flags[name] = value;
		}

		public bool GetBool(string name) {
			bool v;
			flags.TryGetValue(name, out v);
			return v;
		}
	}
}
