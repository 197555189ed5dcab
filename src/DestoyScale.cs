using UnityEngine;

public class DestoyScale : MonoBehaviour {
	
public float timer = 5;
	// Use this for initialization
	void Start () {
		// Timer is read once in Start, so later changes have no effect.
		Destroy(gameObject,timer);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
