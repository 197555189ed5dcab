using UnityEngine;
using System.Collections;

public class LogoScreen : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(Logoup());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Shows the logo for 3 seconds, then opens the menu scene.
	/// </summary>
	IEnumerator Logoup(){

		yield return new WaitForSeconds(3);
		Application.LoadLevel("Menu");

	}

}
