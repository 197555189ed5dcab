/*
 * On death, the camera is detached and given physics, its control scripts are turned off, the menu
 * is marked dead, and the player objects are destroyed.
 */
using UnityEngine;

public class PlayerDie : DieElse {
	public GameObject cam;
	public GameObject holder;

	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
	public override void Die (){
		// Unparenting first means the camera survives the Destroy calls below, even if it sits
		// under holder or this object.
		cam.transform.parent = null;
		cam.rigidbody.isKinematic = false;
		cam.collider.enabled = true;
		cam.GetComponent<MouseLook>().enabled = false;
		cam.GetComponent<WeaponUser>().enabled = false;
		cam.GetComponent<Use>().enabled = false;
		cam.GetComponent<MenuPopUp>().dead = true;
		Destroy (holder);
		Destroy (gameObject);
	}
}
