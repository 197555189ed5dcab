using UnityEngine;

public class Tracer : MonoBehaviour {
	
	public Vector3 end;

	float dist = 0;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		// Advances a fixed 0.255 per frame, so it lasts about four frames whatever the frame rate.
		transform.position = Vector3.Lerp(transform.position,end,dist);

		dist += 0.255f;

		if(dist > 1){
			Destroy(gameObject);
		}
	}
}
