using UnityEngine;

public class Destroy : MonoBehaviour {
	
public float timer = 1;
	// Use this for initialization
	void Start () {
		// Removes the object timer seconds after Start, one by default.
		Destroy(gameObject,timer);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
