using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The start: registers the scenes, loads the first one and reads standard input, a line at a
/// time, as the keyboard and mouse.
/// </summary>
public static class Program {

	public static void Main() {
		Scenes.Register();
		Host.Load("Logo");
		string line;
		while ((line = Console.ReadLine()) != null) {
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space), rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			// The last word as a number, and what stands before it (an axis name, or X of a click).
			int last = rest.LastIndexOf(' ');
			string before = last < 0 ? "" : rest.Substring(0, last);
			float a = Number(rest.Substring(last + 1)), b = Number(before);
			switch (verb) {
			case "press" when rest != "":
				Input.SetButton(rest, true);
				Host.Frame();
				Input.SetButton(rest, false);
				break;
			case "hold" when rest != "":
				Input.SetButton(rest, true);
				break;
			case "release" when rest != "":
				Input.SetButton(rest, false);
				break;
			case "axis" when before != "" && !float.IsNaN(a):
				Input.SetAxis(before, a);
				break;
			case "click" when !float.IsNaN(a + b):
				GUI.Click(b, a);
				Host.Frame();
				break;
			case "wait" when a > 0:
				Host.Run(a);
				break;
			case "screen" when rest == "":
				foreach (string s in GUI.drawn) Console.WriteLine(s);
				break;
			case "objects" when rest == "":
				foreach (Transform t in (Transform[])UnityEngine.Object.FindObjectsOfType(typeof(Transform))) Console.WriteLine(t.name + " " + t.position);
				break;
			default:
				Console.WriteLine("Unknown command: " + line);
				break;
			}
		}
	}

	static float Number(string s) {
		float v;
		return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v : float.NaN;
	}
}
