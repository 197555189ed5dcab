// Stand-in for the Unity engine: screen, devices, levels and plain holders for sound and art.
// Nothing is rendered or played; what OnGUI draws is kept as text for the host to show.
using System.Collections.Generic;

namespace UnityEngine {

	public static class Input {
		static HashSet<string> held = new HashSet<string>();
		internal static HashSet<string> down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
		// True only in the frame the button went down.
		public static bool GetButtonDown(string buttonName) { return down.Contains(buttonName); }
		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0; }

		// Host side: the states of the keyboard and mouse.
		public static void SetButton(string buttonName, bool pressed) {
			if (!pressed) held.Remove(buttonName);
			else if (held.Add(buttonName)) down.Add(buttonName);
		}
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}

	public static class GUI {
		public static GUISkin skin;

		// What OnGUI drew in the last frame, a line each: kind, rect and text.
		public static List<string> drawn = new List<string>();
		internal static Vector3? click;

		// Host side: a mouse click, taken by the next OnGUI pass.
		public static void Click(float x, float y) { click = new Vector3(x, y, 0); }

		static bool Draw(string kind, Rect r, string text) {
			drawn.Add(kind + " " + r + " " + text);
			return click.HasValue && r.Contains(click.Value.x, click.Value.y);
		}

		static string Name(Texture2D image) { return image ? image.name : ""; }

		public static void Label(Rect position, string text) { Draw("Label", position, text); }
		public static void Label(Rect position, Texture2D image) { Draw("Label", position, Name(image)); }
		public static void Box(Rect position, string text) { Draw("Box", position, text); }
		public static void DrawTexture(Rect position, Texture2D image) { Draw("Texture", position, Name(image)); }
		public static bool Button(Rect position, string text) { return Draw("Button", position, text); }

		// Takes the value under the click, left at the left edge and right at the right.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue) {
			if (!Draw("Slider", position, value.ToString("F2"))) return value;
			return leftValue + (rightValue - leftValue) * (click.Value.x - position.x) / position.width;
		}
	}

	public static class Screen {
		public static int width { get { return 1024; } }
		public static int height { get { return 768; } }
		public static bool lockCursor;
		public static bool showCursor = true;
	}

	public static class QualitySettings {
		static int level = 3;

		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index) { if (index >= 0 && index <= 5) level = index; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }

		// Done at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
	}

	public class GUISkin : Object { }
	public class Texture2D : Object { }
	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public float pitch = 1;
		// Host side: the clip played last.
		public AudioClip lastPlayed;

		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
	}

	public class Animator : Behaviour {
		Dictionary<string, int> ints = new Dictionary<string, int>();

		public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
		public void SetInteger(string name, int value) { ints[name] = value; }
		internal override void OnCopy() { ints = new Dictionary<string, int>(ints); }
	}

	public class Camera : Behaviour {
		public float fieldOfView = 60;
	}

	public class LensFlare : Behaviour { }
}
