// Replaces classes of the pathfinding library that the scripts only name (in their delegates).
public class AstarPath { }

namespace Pathfinding {
	public class NavGraph { }
	public class GraphNode { }
	public class Progress { }
}
