/*
 * Weapon pickup, run through the Use interaction. If the WeaponUser's first slot is empty, this
 * object becomes the held gun: it is parented to the PlayerWeapon holder, zeroed in place, its
 * collider turned off, its Gun turned on and this pickup turned off. If a gun is held, the swap
 * runs only when that gun's loading is false and its timer is past 0.5. The old gun is then
 * dropped at this pickup's place, and this one takes its slot.
 */
using UnityEngine;

public class WeaponPK : Useable {

	GameObject playerw;

	GameObject weps;

	// Use this for initialization
	void Start () {
		// The main camera must hold the WeaponUser, and an object tagged PlayerWeapon must exist.
		playerw = GameObject.FindGameObjectWithTag("MainCamera");
		weps = GameObject.FindGameObjectWithTag("PlayerWeapon");
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void Action(){

		if(playerw.GetComponent<WeaponUser>().guns[0] == null){

			playerw.GetComponent<WeaponUser>().guns[0] = gameObject;
			playerw.GetComponent<WeaponUser>().whicwWeap = 0;

			transform.parent = weps.transform;
			transform.localPosition = Vector3.zero;
			transform.localEulerAngles = Vector3.zero;
			collider.enabled = false;

			transform.GetComponent<Gun>().enabled = true;
			GetComponent<WeaponPK>().enabled = false;
			transform.GetComponent<Gun>().enabled = true;
		}
		else if(playerw.GetComponent<WeaponUser>().guns[0].GetComponent<Gun>().loading == false && playerw.GetComponent<WeaponUser>().guns[0].GetComponent<Gun>().timer > 0.5f){

			GameObject gun = playerw.GetComponent<WeaponUser>().guns[0];

			// Reactivated first, since WeaponUser may have switched it off while the knife was
			// out.
			gun.SetActive(true);
			gun.transform.GetComponent<Gun>().enabled = false;
			gun.transform.parent = null;
			// The dropped gun takes this pickup's position and rotation.
			gun.transform.position = transform.position;
			gun.transform.rotation = transform.rotation;
			// Its collider is turned back on, so it can be hit by rays again.
			gun.collider.enabled = true;

			playerw.GetComponent<WeaponUser>().guns[0] = gameObject;

			transform.parent = weps.transform;
			transform.localPosition = Vector3.zero;
			transform.localEulerAngles = Vector3.zero;
			collider.enabled = false;
			transform.GetComponent<Gun>().enabled = true;
			GetComponent<WeaponPK>().enabled = false;
			playerw.GetComponent<WeaponUser>().whicwWeap = 0;

		}

	}
}
