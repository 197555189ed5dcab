/*
 * Slides an elevator door between its start position and start plus openVec; Action toggles the
 * target and Update eases localPosition toward it.
 */
using UnityEngine;
using System.Collections.Generic;

public class ElevatorDoor : Useable {
	
	private bool open;
	public Vector3 openVec;
	public float speed = 5;
	private Vector3 startVec;
	private Vector3 endVec;
	private Vector3 targetVec;
	
	public AudioClip ding;
	
	public List<GameObject> spawns = new List<GameObject>();
	private bool once;
	// Use this for initialization
	void Start () {
	
		startVec = transform.localPosition;
		targetVec = startVec;
		endVec = transform.localPosition+openVec;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Stops easing within 0.01 units, since Lerp only approaches its target.
		if(Vector3.Distance(transform.localPosition,targetVec) > 0.01f)
		{
			transform.localPosition = Vector3.Lerp(transform.localPosition,targetVec,Time.deltaTime*speed);
		}
	}
	
	public override void Action()
	{
		open = !open;
		// Only the first opening triggers every listed Spawner and the ding; each entry in spawns
		// needs a Spawner component.
		if(open && !once)
		{
			foreach(GameObject sp in spawns)
			{
				sp.GetComponent<Spawner>().Trig();
			}
			
			once = true;
			targetVec = endVec;
			
			if(ding)
			{
				audio.PlayOneShot(ding);
			}
		}
		else
		{
			// Later openings only slide the door.
			targetVec = open ? endVec : startVec;
		}
	}
}
