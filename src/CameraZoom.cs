using UnityEngine;

public class CameraZoom : MonoBehaviour {

	public bool zoomed;
	public float zoom = 100;
	public float zOut = 75;
	public float zIn = 40;
	public GameObject zoomgun;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Zooms in only while its gun is out and enabled, so the check below can't hold it between.
		if(zoomed && zoomgun && zoomgun.activeSelf && zoomgun.GetComponent<Gun>().enabled)
		{
			// Easing in runs at half the zoom-out rate. Each frame closes a deltaTime-scaled share
			// of the gap.
			zoom = Mathf.Lerp(zoom,zIn,Time.deltaTime*5);
		}
		else
		{
			zoom = Mathf.Lerp(zoom,zOut,Time.deltaTime*10);
		}
		camera.fieldOfView = zoom;
	
		if(!zoomgun || !zoomgun.activeSelf || !zoomgun.GetComponent<Gun>().enabled)
		{
			zoom = Mathf.Lerp(zoom,zOut,Time.deltaTime*10);
		}
	}
}
