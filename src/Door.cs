using UnityEngine;

public class Door : Useable {

	private bool open;
	public float amt = 90;
	private float speed = 5;
	private Vector3 startVec;
	private Vector3 endVec;
	private Vector3 targetVec;
	// Use this for initialization
	void Start () {
	
		startVec = transform.localEulerAngles;
		targetVec = startVec;
		// Opening turns the door amt degrees about local Z. The default 90 is a quarter turn.
		endVec = startVec + new Vector3(0,0,amt);
	}
	
	// Update is called once per frame
	void Update () {
	
		transform.localEulerAngles = Vector3.Lerp(transform.localEulerAngles,targetVec,Time.deltaTime*speed);
	}
	
	public override void Action()
	{
		// Each Action toggles, so a press mid-swing reverses toward the other end.
		open = !open;
		Debug.Log("dooropen");
		if(open)
		{
			targetVec = endVec;
		}
		else
		{
			targetVec = startVec;
		}
	}
}
