/*
 * Two-slot weapon switcher: guns[0] is the picked-up gun and guns[1] holds the Knife. Buttons set
 * whicwWeap, and each frame only the chosen slot is active. When slot 0 is empty it falls back to
 * the knife.
 */
using UnityEngine;

public class WeaponUser : MonoBehaviour {

	public GameObject[] guns;

	public int whicwWeap = 1;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Switching to the gun waits for the knife's cooldown, and switching to the knife waits
		// for the gun's; neither works without a gun.
		if(Input.GetButtonDown("Weapon1") && guns[0] && guns[1].GetComponent<Knife>().timer > guns[1].GetComponent<Knife>().rof){
			whicwWeap = 0;
		}
		if(Input.GetButtonDown("Weapon2") && guns[0] && guns[0].GetComponent<Gun>().timer > guns[0].GetComponent<Gun>().rof){
			whicwWeap = 1;
		}

		// Slot 0 shows only when chosen and filled; otherwise the knife is shown.
		if(whicwWeap == 0 && guns[0] != null){
			guns[0].SetActive(true);
			guns[1].SetActive(false);
		}
		else{
			if(guns[0] != null){
				guns[0].SetActive(false);
			}
			guns[1].SetActive(true);
		}
	}

}
