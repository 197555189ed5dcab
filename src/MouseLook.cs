/*
 * Mouse view control applied in FixedUpdate. An instance with toggleDir true turns Mouse Y into
 * pitch (rotHori); one with it false turns Mouse X into yaw (rotVert). Other scripts add to these
 * fields for recoil and bobbing, and the rotation then slerps toward them.
 */
using UnityEngine;

public class MouseLook : MonoBehaviour {

	public float rotHori = 0;
	public float rotVert = 0;

	public float speed = 1;

	public bool toggleDir = true;

	// Use this for initialization
	void Start () {
		Screen.lockCursor = true;
		Screen.showCursor = false;

		// Seeding yaw from the current facing stops a snap on the first step.
		rotVert = transform.eulerAngles.y;

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() {

		if(toggleDir){

			speed = MouseSensitivity.mousesenseY;

			// Inside FixedUpdate deltaTime is the fixed step, e.g. sensitivity 5, axis 1, step
			// 0.02 give -1 degree.
			rotHori += Input.GetAxis("Mouse Y") * -speed * Time.deltaTime * 10;
			// Pitch is held within ±88 degrees.
			rotHori = Mathf.Clamp(rotHori,-88,88);

			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(new Vector3(rotHori, transform.eulerAngles.y, transform.eulerAngles.z)),Time.deltaTime * 25);
			
		}

		if(!toggleDir){

			speed = MouseSensitivity.mousesenseX;

			// Yaw is wrapped back into 0 to 360 before the new input is added.
			if(rotVert > 360){
				rotVert -= 360;
			}
			if(rotVert < 0){
				rotVert += 360;
			}

			rotVert += Input.GetAxis("Mouse X") * speed * Time.deltaTime * 10;

			transform.rotation = Quaternion.Slerp(transform.rotation,Quaternion.Euler(new Vector3(transform.eulerAngles.x,  rotVert,  transform.eulerAngles.z)),Time.deltaTime * 20);
			
		}

	}

}
