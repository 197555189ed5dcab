// Replaces a class of the pathfinding library: a found path.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding {
	public class Path {
		// Start, cell centres, end; empty where there is no way.
		public List<Vector3> vectorPath = new List<Vector3>();
		// Chains paths in a LockFreeStack.
		public Path next;
	}
}
