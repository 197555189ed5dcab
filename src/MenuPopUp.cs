/*
 * Pause and death overlay: when timeScale is 0 or dead is set, it offers Menu, which loads the
 * menu scene, and Restart, which reloads the current scene. Start sets timeScale back to 1 because
 * the value outlives scene loads.
 */
using UnityEngine;

public class MenuPopUp : MonoBehaviour {

	public bool dead = false;
	public GUISkin guihud;

	/// <summary>
	/// Both rects use the screen size at creation and are not updated if the window is resized.
	/// </summary>
	Rect restartbutton = new Rect(Screen.width/3 - 50,Screen.height/2 + 80,100,30);
	
	Rect menubutton = new Rect(Screen.width/3 - 25,Screen.height/2 + 40,50,30);

	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Time.fixedDeltaTime = 0.02f * Time.timeScale;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnGUI(){
		
		GUI.skin = guihud;

		if(Time.timeScale == 0 || dead){
			if(GUI.Button(menubutton, "Menu")){
				Application.LoadLevel("Menu");
			}
			if(GUI.Button(restartbutton, "Restart")){
				// Reloading by the loaded scene's own name restarts whichever map is open.
				Application.LoadLevel(Application.loadedLevelName);
				Screen.lockCursor = true;
				Screen.showCursor = false;
				Time.timeScale = 1;
				Time.fixedDeltaTime = 0.02f * Time.timeScale;
			}
		}
	
	}
}
