/*
 * Interaction probe: each frame a ray of 1.5 units along this object's forward stores what it hits
 * in useHit. The "Use" button calls Action on that target if it has a Useable. While the cursor is
 * locked, OnGUI draws the crosshair and a prompt for usable targets.
 */
using UnityEngine;

public class Use : MonoBehaviour {

	RaycastHit useHit;

	public Texture2D crosshair;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Starting 0.1 ahead keeps the ray clear of colliders at its own origin.
		Ray ray = new Ray(transform.position + transform.forward * 0.1f,transform.forward);

		// A miss leaves useHit.collider null, so old targets are not used.
		Physics.Raycast(ray, out useHit, 1.5f);

		if(Input.GetButtonDown("Use")){
			UseRay();
		}
	}

	void UseRay(){

		// The Useable must be on the hit collider's own object.
		if(useHit.collider && useHit.collider.transform.GetComponent<Useable>()){

			useHit.collider.GetComponent<Useable>().Action();

		}


	}

	void OnGUI(){

		if(Screen.lockCursor){

			GUI.Label(new Rect(Screen.width/2 - 40,Screen.height/2 - 40,80,80),crosshair);

			if(useHit.collider && useHit.collider.transform.GetComponent<Useable>()){
				
				GUI.Label(new Rect(Screen.width/2 + 20,Screen.height/2 + 20, 120, 20), useHit.collider.name + " (Press E)");

			}
		}

	}
}
