/*
 * Die turns the drone into wreckage: props stop spinning, control and health scripts halt, the
 * rigidbody falls under gravity with free rotation and a random spin up to 10 per axis, and the
 * object is destroyed after 10 seconds.
 */
using UnityEngine;

public class Dronedie : DieElse {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public override void Die () {
		foreach(DroneProp dp in GetComponentsInChildren<DroneProp>())
		{
			Destroy(dp);
		}
		
		GetComponent<DroneCtrl>().enabled = false;
		GetComponent<Health>().enabled = false;
		
		rigidbody.isKinematic = false;
		rigidbody.useGravity = true;
		rigidbody.freezeRotation = false;
		float torqueMultiplier = 10;
		rigidbody.AddTorque(new Vector3(Random.Range(-torqueMultiplier,torqueMultiplier),Random.Range(-torqueMultiplier,torqueMultiplier),Random.Range(-torqueMultiplier,torqueMultiplier)),ForceMode.VelocityChange);
		
		Destroy(gameObject, 10);
	}
}
