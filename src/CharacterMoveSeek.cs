using UnityEngine;
using Pathfinding;

public class CharacterMoveSeek : MonoBehaviour {
		private Seeker seeker;
		private Enemy charMove;
		private int waypoint;
		
		public Path path;
		
		public float nextWaypointDistance = 3;
		
		public void Start () {
			charMove = GetComponent<Enemy>();
			seeker = GetComponent<Seeker>();
			
			
		}
		
		public void FixedUpdate () {
			if (path == null) {
				//We have no path to move after yet
				return;
			}
			
			//Check if we are close enough to the next waypoint
			//If we are, proceed to follow the next waypoint
			
			if (waypoint>=path.vectorPath.Count) {
				//End of path has been reached
				//End node would have been the target position
				return;
			}
		
			// Reaching a waypoint only advances the index. Steering toward the next one starts on
			// the following physics step.
			if (Vector3.Distance(transform.position,path.vectorPath[waypoint]) < nextWaypointDistance) {
			
				waypoint++;
				return;
				
			}
			
			// Normalized, so the enemy walks at its own speed however far the waypoint is.
			charMove.moveDir = (path.vectorPath[waypoint]-transform.position).normalized;
		}
	
	public void OnPathComplete (Path p) {
		
		path = p;
		// A new path restarts at its first point and drops progress on the old one.
		waypoint = 0;
		
	}

	public void Pathsearch(Vector3 target)
	{
		seeker.StartPath (transform.position,target,OnPathComplete);
	}
}
