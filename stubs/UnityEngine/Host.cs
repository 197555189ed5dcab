// Stand-in for the Unity engine: the frame loop and the scenes, driven by the host program
// (calls of the stand-in's own, not Unity's API), and Time and Debug.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public static class Host {
		// The scenes by name, each built in code as the editor's scene file would hold it.
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();

		internal static List<KeyValuePair<double, Object>> destroys = new List<KeyValuePair<double, Object>>();
		internal static string pendingLevel;
		internal static int frameCount;
		internal static bool building;

		// Destroys every object, then builds the scene; its scripts wake once it is whole.
		public static void Load(string level) {
			if (!scenes.ContainsKey(level)) {
				Debug.Log("Level '" + level + "' is not registered");
				return;
			}
			DestroyNow(GameObject.all.ToList());
			destroys.Clear();
			building = true;
			try { scenes[level](); }
			finally { building = false; }
			Application.loadedLevelName = level;
			foreach (GameObject g in GameObject.all.Where(g => g.transform.parent == null).ToArray()) g.Refresh();
		}

		// Runs the frames of that many seconds.
		public static void Run(float seconds) {
			for (int i = Mathf.RoundToInt(seconds / 0.02f); i > 0; i--) Frame();
		}

		// One frame of 0.02 s, in Unity's order.
		public static void Frame() {
			frameCount++;
			float dt = 0.02f * Time.timeScale;
			Time.now += dt;
			foreach (MonoBehaviour b in Behaviours())
				if (b.isOn && !b.started) { b.started = true; b.Send("Start"); }
			while (Time.timeScale > 0 && Time.fixedDeltaTime > 0 && Time.fixedNow + Time.fixedDeltaTime <= Time.now + 1e-6) {
				Time.fixedNow += Time.fixedDeltaTime;
				Time.deltaTime = Time.fixedDeltaTime;
				Call("FixedUpdate");
				Physics.Step();
				Resume(c => c.fixedStep);
			}
			Time.deltaTime = dt;
			Call("Update");
			Resume(c => !c.fixedStep && c.frame < frameCount && c.wake <= Time.now + 1e-6);
			GUI.drawn.Clear();
			Call("OnGUI");
			GUI.click = null;
			foreach (var d in destroys.FindAll(d => d.Key <= Time.now + 1e-6)) {
				destroys.Remove(d);
				DestroyNow(d.Value);
			}
			if (pendingLevel != null) {
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
			Input.down.Clear();
		}

		static MonoBehaviour[] Behaviours() {
			return GameObject.All<MonoBehaviour>();
		}

		static void Call(string message) {
			foreach (MonoBehaviour b in Behaviours())
				if (b.isOn && b.started && !b.destroyed) b.Send(message);
		}

		static void Resume(Func<Coroutine, bool> due) {
			foreach (Coroutine c in Behaviours().SelectMany(b => b.coroutines).ToArray())
				if (due(c) && c.owner.coroutines.Contains(c)) c.Resume();
		}

		internal static void DestroyNow(Object obj) {
			if (!obj) return;
			if (obj is Component c) {
				c.gameObject.components.Remove(c);
				c.Kill();
				return;
			}
			GameObject g = (GameObject)obj;
			if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
			DestroyNow(g.Hierarchy());
		}

		// As in Unity, every script of the objects is disabled before any is destroyed.
		static void DestroyNow(List<GameObject> objects) {
			Component[] components = objects.SelectMany(g => g.components).ToArray();
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>())
				if (b.isOn) { b.isOn = false; b.Send("OnDisable"); }
			foreach (Component c in components) c.Kill();
			foreach (GameObject g in objects) {
				g.destroyed = true;
				GameObject.all.Remove(g);
			}
		}
	}

	public static class Time {
		internal static double now, fixedNow;

		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}
}
