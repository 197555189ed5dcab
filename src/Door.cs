using UnityEngine;

public class Door : Useable {

	private bool open;
	public float amt = 90;
	private float speed = 5;
	private Vector3 startVec;
	private Vector3 endVec;
	private Vector3 targetVec;
	private Vector3 nowVec;
	// Use this for initialization
	void Start () {
	
		startVec = transform.localEulerAngles;
		targetVec = startVec;
		nowVec = startVec;
		// Opening turns the door amt degrees about local Z. The default 90 is a quarter turn.
		endVec = startVec + new Vector3(0,0,amt);
	}
	
	// Update is called once per frame
	void Update () {
	
		// Eases its own angles, since read-back ones wrap at 360 and would never reach endVec past it.
		nowVec = Vector3.Lerp(nowVec,targetVec,Time.deltaTime*speed);
		transform.localEulerAngles = nowVec;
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
