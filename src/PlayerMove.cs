/*
 * First-person movement through a CharacterController in FixedUpdate. A crouch value between about
 * 0.4 and 0.9 sets capsule height and center, the height of the first child, and move speed. A ray
 * upward keeps the player low under low ceilings. While moving, a bob nudges the camera's
 * MouseLook pitch back and forth.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {

	Vector3 moveDir = Vector3.zero;

	public float speed = 5;

	GameObject cam;

	public float crouch = 0.85f;

	public float fall;
	
	LayerMask crouchmask = 1<<0;

	CharacterController charCont;

	float walkend, walkfloat = 0.05f;

	// Use this for initialization
	void Start () {

		cam = GameObject.FindGameObjectWithTag("MainCamera");

		charCont = transform.GetComponent<CharacterController>();
		// A zero move here gives isGrounded a value before the first step.
		charCont.Move(Vector3.zero);

	}

	void FixedUpdate () {

		if(charCont.isGrounded){
			fall =  0;
		}
		else{
			// Fall is a constant step each update, not an accumulating speed: -9.82 * 0.02 is
			// about -0.196.
			fall = -9.82f * Time.deltaTime;
		}

		if(Input.GetButton("Crouch")){

			crouch = Mathf.Lerp(crouch, .4f, Time.deltaTime * 10);

		}
		else{

			RaycastHit hit;

			// A hit within 1.4 above, on layer 0 only, keeps the player crouched after the key is
			// released.
			Physics.Raycast(transform.position,transform.up,out hit,1.4f,crouchmask);
			if(!hit.collider){
				crouch = Mathf.Lerp(crouch, .9f, Time.deltaTime * 20);
			}
			else{
				crouch = Mathf.Lerp(crouch, .4f, Time.deltaTime * 10);
			}
		}

		// crouch 0.9 gives height 1.8, center 0.9 and first child at 1.53.
		transform.GetComponent<CharacterController>().height = crouch*2;
		transform.GetComponent<CharacterController>().center = new Vector3(0, crouch, 0);
		transform.GetChild(0).localPosition = new Vector3(0, crouch*1.7f, 0);

		// Speed scales with crouch, so speed 5 gives 4.5 standing and 2 fully crouched.
		moveDir = transform.TransformDirection(new Vector3(Input.GetAxis("Horizontal") * Time.deltaTime * speed * crouch,fall,Input.GetAxis("Vertical") * Time.deltaTime * speed * crouch));

		if(charCont.velocity.magnitude > 0.1f){
			cam.GetComponent<MouseLook>().rotHori += walkfloat * charCont.velocity.magnitude;
			walkend += Time.deltaTime;
			// walkfloat flips sign every 0.15 s of movement, so the pitch nudge alternates.
			if(walkend > 0.15f){
				walkfloat *= -1;
				walkend = 0;
			}
		}
		
		// Moves whenever there is any motion, across or vertical; otherwise only gravity is applied.
		if(moveDir.x != 0 || moveDir.z != 0 || moveDir.y != 0){
			charCont.Move(moveDir);
		}
		else{
			charCont.Move(new Vector3(0,fall,0));
		}

	}

}
