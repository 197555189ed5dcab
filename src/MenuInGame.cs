/*
 * The "Menu" button toggles the pause by switching timeScale between 1 and 0. The cursor is locked
 * and hidden only while the game runs and this object has a parent; otherwise it is freed.
 */
using UnityEngine;

public class MenuInGame : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Screen.lockCursor = true;
		Screen.showCursor = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Time.timeScale == 1 && transform.parent){
			Screen.lockCursor = true;
			Screen.showCursor = false;
		}
		else{
			Screen.lockCursor = false;
			Screen.showCursor = true;
		}

		if(Input.GetButtonDown("Menu")){
			Pause();
		}
	}

	public void Pause(){

		if(Time.timeScale == 1){
			Time.timeScale = 0;
		}
		else{
			Time.timeScale = 1;
			// Resuming resets the physics step to 0.02 s.
			Time.fixedDeltaTime = 0.02f * Time.timeScale;
		}


	}

}
