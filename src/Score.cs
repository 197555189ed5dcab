/*
 * Kill counting and kill HUD share one component. Instances with guiup false add count to the
 * static scoreCount when disabled. The guiup instance shows the kills while it has a parent; once
 * it has none, Update picks a medal and updates the best score, and OnGUI draws the game-over box.
 */
using UnityEngine;
using System.Collections.Generic;

public class Score : MonoBehaviour {

	/// <summary>
	/// Static, so every instance shares the tally and it outlives scene loads.
	/// </summary>
	static int scoreCount = 0;

	public bool guiup = false;

	static int best;

	Texture2D finalmedal; 

	Rect scorelabel = new Rect(Screen.width * 0.5f,Screen.height * 0.1f,350,50);
	Rect bestlabel = new Rect(Screen.width * 0.5f - 10,Screen.height * 0.1f + 60,350,50);
	Rect dedbox = new Rect(Screen.width * 0.5f - 200,Screen.height * 0.1f,400,250);
	Rect medalpic = new Rect(Screen.width * 0.5f-180,Screen.height * 0.1f + 30,150,200);
	Rect medaltext = new Rect(Screen.width * 0.5f-10,Screen.height * 0.1f + 30,230,150);

	public GUISkin guihud;

	public int count = 1;
	
	string texts = string.Empty;

	public List<Texture2D> medals = new List<Texture2D>();

	/// <summary>
	/// Only the HUD instance clears the shared tally, when it wakes.
	/// </summary>
	void Awake(){
		if(guiup){
			scoreCount = 0;
		}
	}

	void Update () {

		if(guihud && !transform.parent){

			if(scoreCount > best){
				best = scoreCount;
			}

			// Thresholds are 10, 20, 30 and 40, e.g. 25 kills is Silver. medals needs five
			// entries, with index 4 for no medal.
			if(scoreCount >= 40){
				texts = "Platimun: ";
				finalmedal = medals[3];
			}
			else if(scoreCount >= 30){
				texts = "Gold: ";
				finalmedal = medals[2];
			}
			else if(scoreCount >= 20){
				texts = "Silver: ";
				finalmedal = medals[1];
			}
			else if(scoreCount >= 10){
				texts = "Bronze: ";
				finalmedal = medals[0];
			}
			else{
				texts = "No Medal: ";
				finalmedal = medals[4];
			}

		}

	}

	/// <summary>
	/// Destroying the object also disables it, so each removed counting object adds count.
	/// </summary>
	void OnDisable(){

		if(!guiup){
			scoreCount += count;
		}
	
	}

	void OnGUI(){
		
		GUI.skin = guihud;

		if(guiup){

			if((transform.parent)){
				GUI.Label(scorelabel,"Kills: " + scoreCount);
			}
			else{
				GUI.Box(dedbox,"Game Over");
				GUI.DrawTexture(medalpic,finalmedal);
				GUI.Label(medaltext,texts + scoreCount + " Kills");
				GUI.Label(bestlabel,"Best: " + best + " Kills");
			}

		}

	}

}
