/*
 * Main menu drawn with immediate-mode GUI: the Play, Settings and See Controls buttons set which,
 * and OnGUI draws the panel that which selects. Play loads a map scene by name. Settings changes
 * qual, which Update applies to QualitySettings every frame and turns into a label, and writes the
 * shared MouseSensitivity values that MouseLook reads.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	int qual;
	
	bool sound;

	public GUISkin guihud, hud2;
	
	/// <summary>
	/// 0 shows no panel; 1 maps, 2 settings, 3 controls.
	/// </summary>
	int which = 0;
	
	string qualstring;
	
	void Start () {

		qual = QualitySettings.GetQualityLevel();
	}
	
	void Update () {
		
		// Applied every frame, so a slider change takes effect on the next Update.
		QualitySettings.SetQualityLevel(qual);

		// Only levels 0 to 5 get a name; any other level keeps the previous string.
		switch(qual){
		case 0:
			qualstring = "Fastest";
			break;
		case 1:
			qualstring = "Fast";
			break;
		case 2:
			qualstring = "Simple";
			break;
		case 3:
			qualstring = "Good";
			break;
		case 4:
			qualstring = "Beautiful";
			break;
		case 5:
			qualstring = "Fantastic";
			break;
		}
	}

	void OnGUI(){
		
		GUI.skin = guihud;

		GUI.Label(new Rect(Screen.width/2, 50, 300, 50), "THE ROBOT RAID");
		
		if(GUI.Button(new Rect(50, 50, 200, 50), "Play")){
			which = 1;
		}
		
		if(GUI.Button(new Rect(50, 150, 200, 50), "Settings")){
			which = 2;
		}

		if(GUI.Button(new Rect(50, 250, 200, 50), "See Controls")){
			which = 3;
		}
		
		if(which == 1){
			GUI.Label(new Rect(300, 100, 200, 50),"Maps:");

			if(GUI.Button(new Rect(300, 150, 200, 50),"Manor")){
				Application.LoadLevel("Manor");
			}
			if(GUI.Button(new Rect(500, 150, 200, 50),"Hotel")){
				Application.LoadLevel("Hotel");
			}
		}
		
		if(which == 2){

			GUI.Label(new Rect(300, 150, Screen.width/2 - 120, 60), "Quality: " + qualstring);

			// The cast truncates, e.g. 4.7 becomes 4, so level 5 is reached only at the slider's
			// right end.
			qual = (int)GUI.HorizontalSlider(new Rect(300,200, Screen.width/2 - 120,20),qual,0,5);
			
			GUI.Label(new Rect(300, 250, Screen.width/2 - 120, 60), "Horizontal Sensitivity: " + MouseSensitivity.mousesenseX.ToString("F2"));
			
			// Sensitivity is held between 1 and 30.
			MouseSensitivity.mousesenseX = GUI.HorizontalSlider(new Rect(300,300, Screen.width/2 - 120,20),MouseSensitivity.mousesenseX,1f,30);

			GUI.Label(new Rect(300, 350, Screen.width/2 - 120, 60), "Vertical Sensitivity: " + MouseSensitivity.mousesenseY.ToString("F2"));

			MouseSensitivity.mousesenseY = GUI.HorizontalSlider(new Rect(300,400, Screen.width/2 - 120,20),MouseSensitivity.mousesenseY,1f,30);
		}

		if(which == 3){
			// The second skin is used only for the controls text.
			GUI.skin = hud2;
			GUI.Label(new Rect(300, 100, Screen.width/2 - 20, 400), "W A S D - Move\nLeft Ctrl - Crouch\nLeft Mouse Button - Attack\nRight Mouse Button - Weapon Ability\nE - Use\n1 - Primary Weapon\n2 - Knife\nEscape - Pause");
		}
		
	}
}
