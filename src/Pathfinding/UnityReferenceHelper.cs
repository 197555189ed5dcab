/*
 * Gives each helper a GUID string kept across scene reloads. Awake runs Reset, which creates one
 * when empty and replaces it when another loaded helper already has the same value.
 */
using UnityEngine;

namespace Pathfinding {
	/** Assign GUIDs for easy reference to objects even when scene(s) are reloaded */
	[ExecuteInEditMode]
	public class UnityReferenceHelper : MonoBehaviour {
		
		/** GUID storage in edit mode */
		[HideInInspector]
		[SerializeField]
		private string guid;

		
		public string GetGUID () {
			return guid;
		}
		
		public void Awake () {
			Reset ();
		}
		
		public void Reset () {
			if (guid == null || guid == string.Empty) {
				guid = Pathfinding.Util.Guid.NewGuid ().ToString();
                    Debug.Log ("Created new GUID - "+guid);
			} else {
	            var helpers = FindObjectsOfType(typeof(UnityReferenceHelper)) as UnityReferenceHelper[];

				foreach ( UnityReferenceHelper helper in helpers ) {
					if ( helper == this ) continue;
	                
					// Takes a new GUID at the first clash and stops, without rechecking the new
					// value.
					if ( guid == helper.guid ) {
						guid = Pathfinding.Util.Guid.NewGuid ().ToString();
						Debug.Log ("Created new GUID - "+guid);
						return;
					}
					
				}
			}
		}
	}
}
