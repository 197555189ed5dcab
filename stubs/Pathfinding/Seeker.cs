// Replaces a class of the pathfinding library: the path search, A* over 1-unit cells in the XZ
// plane at the start's height, 8 neighbours, kept to a box around start and end; cells where the
// seeker's own body wouldn't fit are left out, but for the goal.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	public class Seeker : MonoBehaviour {
		const int margin = 10;

		// Calls back at once.
		public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback) {
			Path p = new Path();
			// Level geometry: not a body, not a controller.
			Collider[] walls = Array.FindAll(Physics.Colliders(), c => c.solid && !(c is CharacterController));
			CharacterController body = GetComponent<CharacterController>();
			var goal = (Mathf.RoundToInt(end.x - start.x), Mathf.RoundToInt(end.z - start.z));
			int x0 = Math.Min(0, goal.Item1) - margin, x1 = Math.Max(0, goal.Item1) + margin;
			int z0 = Math.Min(0, goal.Item2) - margin, z1 = Math.Max(0, goal.Item2) + margin;
			var cost = new Dictionary<(int, int), float> { [(0, 0)] = 0 };
			var from = new Dictionary<(int, int), (int, int)>();
			var done = new HashSet<(int, int)>();
			var open = new PriorityQueue<(int, int), float>();
			open.Enqueue((0, 0), 0);
			while (open.Count > 0) {
				var c = open.Dequeue();
				if (!done.Add(c)) continue;
				if (c == goal) {
					p.vectorPath.Add(end);
					for (; c != (0, 0); c = from[c]) p.vectorPath.Insert(0, Centre(start, c));
					p.vectorPath.Insert(0, start);
					break;
				}
				for (int dx = -1; dx <= 1; dx++) {
					for (int dz = -1; dz <= 1; dz++) {
						var n = (c.Item1 + dx, c.Item2 + dz);
						if (n.Item1 < x0 || n.Item1 > x1 || n.Item2 < z0 || n.Item2 > z1 || done.Contains(n)) continue;
						float g = cost[c] + (dx != 0 && dz != 0 ? 1.4142f : 1);
						float old;
						if (cost.TryGetValue(n, out old) && old <= g) continue;
						if (Blocked(walls, Centre(start, c), Centre(start, n)) || n != goal && Overlaps(walls, body, Centre(start, n))) continue;
						cost[n] = g;
						from[n] = c;
						open.Enqueue(n, g + Vector3.Distance(Centre(start, n), Centre(start, goal)));
					}
				}
			}
			callback(p);
			return p;
		}

		static Vector3 Centre(Vector3 start, (int, int) cell) {
			return new Vector3(start.x + cell.Item1, start.y, start.z + cell.Item2);
		}

		// A wall between the centres, one unit above them.
		static bool Blocked(Collider[] walls, Vector3 a, Vector3 b) {
			Ray ray = new Ray(a + Vector3.up, b - a);
			float t;
			int axis;
			foreach (Collider c in walls)
				if (Physics.Enter(ray, c.min, c.max, out t, out axis) && t <= Vector3.Distance(a, b)) return true;
			return false;
		}

		// A wall where the body, its feet at the point, would stand; the floor under the feet aside.
		static bool Overlaps(Collider[] walls, CharacterController body, Vector3 feet) {
			if (body == null) return false;
			Vector3 lo = feet + new Vector3(-body.radius, 0.01f, -body.radius), hi = feet + new Vector3(body.radius, body.height, body.radius);
			foreach (Collider c in walls) {
				Vector3 clo = c.min, chi = c.max;
				if (lo.x < chi.x && hi.x > clo.x && lo.y < chi.y && hi.y > clo.y && lo.z < chi.z && hi.z > clo.z) return true;
			}
			return false;
		}
	}
}
