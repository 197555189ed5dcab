using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Loads the example's scenes and plays them as a user would.
/// </summary>
public abstract class Game {

	protected Game() {
		Scenes.Register();
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f;
	}

	protected static void Load(string level) {
		Host.Load(level);
		Host.Frame();
	}

	// The active object of that name.
	protected static GameObject Find(string name) {
		return ((Transform[])Object.FindObjectsOfType(typeof(Transform))).First(t => t.name == name).gameObject;
	}

	protected static void Press(string button) {
		Input.SetButton(button, true);
		Host.Frame();
		Input.SetButton(button, false);
	}

	protected static bool Shows(string text) {
		return GUI.drawn.Any(line => line.EndsWith(" " + text));
	}
}
