/*
 * Drives a hovering drone. UpdatePos picks the nearest object tagged enemyTag, then every 2 to 7
 * seconds picks a random hover point near it. Update eases the drone toward that point and fires
 * its weapon whenever a ray reaches the target. Collisions pause movement briefly and knock the
 * drone back.
 */
using UnityEngine;
using System.Collections;

public class DroneCtrl : MonoBehaviour {
	
	public string enemyTag = "Player";
	private Vector3 targetpos;
	public LayerMask mask = 261;
	
	
	float randintXY = 3;
	float randintZ = 1;
	float addintZ = 2;
	public float speed = 5;
	public GameObject target;
	
	private bool seek;
	private bool bump;
	private Vector3 sltarget;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(UpdatePos());
		StartCoroutine(SeekOn());
	}
	
	// Update is called once per frame
	void Update () {
		
		if(target)
		{
			// Smoothed target position, so aim trails a moving target rather than snapping to it.
			sltarget = Vector3.Lerp(sltarget, target.transform.position, Time.deltaTime*2);
			if(seek && !bump)
			{
				transform.position = Vector3.Lerp(transform.position,targetpos,Time.deltaTime*speed);
			}
			
			Ray ray = new Ray(transform.position, (target.transform.position+Vector3.up*target.GetComponent<CharacterController>().height*0.9f)-transform.position);
			
			RaycastHit hit;
			Physics.Raycast(ray,out hit,20,mask);
			
			// Fires only when the first masked collider hit within 20 units is the target itself,
			// and not while time is stopped.
			if(hit.collider && hit.collider.gameObject == target && Time.timeScale != 0)
			{	
				if(target.GetComponent<CharacterController>())
				{
					GetComponentInChildren<Gunbot>().targ = sltarget+Vector3.up*target.GetComponent<CharacterController>().height*0.7f;
				}
				else
				{
					GetComponentInChildren<Gunbot>().targ = sltarget;
				}
				
				GetComponentInChildren<Weapon>().Fire();
			}
		}
	}
	
	IEnumerator UpdatePos()
	{
		
		if(GameObject.FindGameObjectWithTag(enemyTag))
		{
		
			// Objects 1000 or more units away are never chosen; if none is closer, the previous
			// target stays.
			float dis = 1000;
		  	foreach (GameObject g in GameObject.FindGameObjectsWithTag(enemyTag))
		   	{
		       	if(Vector3.Distance(transform.position, g.transform.position) < dis)
				{
					dis = Vector3.Distance(transform.position, g.transform.position);
					target = g;
				}
		   	}
		}
		
		float randT = Random.Range(2f,7f);
		yield return new WaitForSeconds(randT);
		if(target)
		{
			// Offsets are ±3 on x and z and 1 to 3 above on y.
			targetpos = target.transform.position + new Vector3(Random.Range(-randintXY,randintXY),Random.Range(randintZ, randintZ+addintZ),Random.Range(-randintXY,randintXY));
		}
		StartCoroutine(UpdatePos());
	}
	
	IEnumerator SeekOn()
	{
		float randT = Random.Range(0.2f,1);
		yield return new WaitForSeconds(randT);
		seek = true;
		
		rigidbody.useGravity = false;
		StartCoroutine(UpdatePos());
	}
	
	void OnCollisionEnter(Collision col)
	{
		// Freezing targetpos drops the old destination, and bump blocks movement until Bumper
		// clears it 0.5 to 1 seconds later; the impulse points from the contact toward the drone.
		targetpos = transform.position;
		bump = true;
		StartCoroutine(Bumper());
		
		ContactPoint cp = col.contacts[0];
		
		rigidbody.AddForceAtPosition((transform.position-cp.point), cp.point, ForceMode.Impulse);
	}
	
	IEnumerator Bumper()
	{
		float randT = Random.Range(0.5f,1);
		yield return new WaitForSeconds(randT);
		bump = false;	
	}
}
