/*
 * Shared enums and delegate types for the pathfinding code, placed in the global namespace and
 * pointing at types in the Pathfinding namespace. They hold no logic; each value is only a label
 * that other code switches on.
 */
using UnityEngine;

public enum ConnectionType {
	Connection,
	ModifyNode
}

public delegate Vector3[] GetNextTargetDelegate (Pathfinding.Path p, Vector3 currentPosition);

public enum GraphDebugMode {
	Areas,
	G,
	H,
	F,
	Penalty,
	Connections,
	Tags
}

public enum GraphUpdateThreading {
	UnityThread,
	SeparateThread,
	SeparateAndUnityInit
}

public enum Heuristic {
	Manhattan,
	DiagonalManhattan,
	Euclidean,
	None
}

public delegate void NodeDelegate (Pathfinding.GraphNode node);

public delegate void OnGraphDelegate (Pathfinding.NavGraph graph);

public delegate void OnPathDelegate (Pathfinding.Path p);

public delegate void OnScanDelegate (AstarPath script);

public delegate void OnScanStatus (Pathfinding.Progress progress);

public delegate void OnVoidDelegate ();

/// <summary>
/// The values are explicit, so casts to and from int stay fixed.
/// </summary>
public enum PathCompleteState {
	NotCalculated = 0,
	Error = 1,
	Complete = 2,
	Partial = 3
}

public enum PathLog {
	None,
	Normal,
	Heavy,
	InGame,
	OnlyErrors
}

/// <summary>
/// The values rise in order from Created (0) to Returned (4).
/// </summary>
public enum PathState {
	Created = 0,
	PathQueue = 1,
	Processing = 2,
	ReturnQueue = 3,
	Returned = 4
}

/// <summary>
/// Negative values pick the automatic modes; One through Eight are 1 to 8, since each unset value
/// follows the one before it.
/// </summary>
public enum ThreadCount {
	AutomaticLowLoad = -1,
	AutomaticHighLoad = -2,
	None = 0,
	One = 1,
	Two,
	Three,
	Four,
	Five,
	Six,
	Seven,
	Eight
}
