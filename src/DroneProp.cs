using UnityEngine;

public class DroneProp : MonoBehaviour {

float speed = 1500;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// 1500 degrees per second about local Y, independent of frame rate.
		transform.Rotate(new Vector3(0,speed*Time.deltaTime,0));
	}
}
