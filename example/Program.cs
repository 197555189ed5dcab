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
			string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			float a = w.Length > 1 ? Number(w[w.Length - 1]) : float.NaN, b = w.Length > 2 ? Number(w[1]) : float.NaN;
			switch (w.Length > 0 ? w[0] + " " + w.Length : "") {
			case "press 2":
				Input.SetButton(w[1], true);
				Host.Frame();
				Input.SetButton(w[1], false);
				break;
			case "hold 2":
				Input.SetButton(w[1], true);
				break;
			case "release 2":
				Input.SetButton(w[1], false);
				break;
			case "axis 3" when !float.IsNaN(a):
				Input.SetAxis(w[1], a);
				break;
			case "click 3" when !float.IsNaN(a + b):
				GUI.Click(b, a);
				Host.Frame();
				break;
			case "wait 2" when a > 0:
				Host.Run(a);
				break;
			case "screen 1":
				foreach (string s in GUI.drawn) Console.WriteLine(s);
				break;
			case "objects 1":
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
