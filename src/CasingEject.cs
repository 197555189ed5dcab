/*
 * Spawns a casing at the port with a randomized impulse and spin, adding the owner's velocity that
 * Update stores each frame.
 */
using UnityEngine;

public class CasingEject : MonoBehaviour {

private Vector3 moveadd = Vector3.zero;
public GameObject casing;
public GameObject port;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(transform.root.GetComponent<CharacterController>())
		{
			moveadd = transform.root.GetComponent<CharacterController>().velocity;
		}
		
	}
	
	public void Eject()
	{
		GameObject clone = Instantiate(casing, port.transform.position, port.transform.rotation) as GameObject;
		
		// The stored velocity keeps casings moving with a walking shooter; the random push leans
		// sideways, right 1-3 against up 0.6-1 and forward 0.5-1.
		clone.rigidbody.AddForce(moveadd+port.transform.forward*Random.Range(0.5f,1) + 
								 port.transform.up*Random.Range(0.6f,1) + 
								 port.transform.right*Random.Range(1f,3f),
								 ForceMode.Impulse);
		clone.rigidbody.AddTorque(new Vector3(Random.Range(-40f,40f),Random.Range(-40f,40f),Random.Range(-40f,40f))*500,ForceMode.VelocityChange);
	}
}
