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
		MouseSensitivity.mousesenseX = MouseSensitivity.mousesenseY = 10;
		foreach (string axis in new[] { "Horizontal", "Vertical", "Mouse X", "Mouse Y" }) Input.SetAxis(axis, 0);
		foreach (string button in new[] { "Fire1", "Crouch" }) Input.SetButton(button, false);
	}

	protected static void Load(string level) {
		Host.Load(level);
		Host.Frame();
	}

	// The active object of that name.
	protected static GameObject Find(string name) {
		return ((Transform[])Object.FindObjectsOfType(typeof(Transform))).First(t => t.name == name).gameObject;
	}

	protected static int Count(string name) {
		return ((Transform[])Object.FindObjectsOfType(typeof(Transform))).Count(t => t.name == name);
	}

	// The player, put at that place facing +Z.
	protected static GameObject Player(float x, float z) {
		GameObject player = Find("Player");
		player.transform.position = new Vector3(x, 0, z);
		return player;
	}

	// A copy of a spawner's enemy, as the spawner makes it.
	protected static GameObject Spawn(string spawner, Vector3 at) {
		return (GameObject)Object.Instantiate(Find(spawner).GetComponent<Spawner>().dudes[0], at, Quaternion.identity);
	}

	// The level with the rifle taken, made not to break.
	protected static Gun TakeRifle() {
		Load("Manor");
		Press("Use");
		Host.Frame();
		Gun gun = Find("Rifle").GetComponent<Gun>();
		gun.breakChance = 0;
		return gun;
	}

	protected static void Click(float x, float y) {
		GUI.Click(x, y);
		Host.Frame();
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
