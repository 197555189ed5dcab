/*
 * Walking sway for a held weapon: it lerps its local position toward a point 0.025 left or right
 * of its start. The target flips every 0.3 s of movement. The lerp rate grows with the root
 * controller's speed, so a still player gets no sway.
 */
using UnityEngine;

public class WeaponWalk : MonoBehaviour {

	float walkend = 0;

	Vector3 startpos, targetPos;

	public Vector3 leftvec;
	public Vector3 rightvec;

	CharacterController charCont;

	bool walkright = true;

	// Use this for initialization
	void Start () {
		startpos = transform.localPosition;

		// Without a CharacterController on the root, Update does nothing.
		charCont = transform.root.GetComponent<CharacterController>();

		leftvec = startpos + new Vector3(-0.025f,0,0);
		rightvec = startpos + new Vector3(0.025f,0,0);

		targetPos = rightvec;
	}
	
	// Update is called once per frame
	void Update () {

		if(charCont){
			// The rate is deltaTime times speed times 0.6, e.g. speed 4.5 gives deltaTime * 2.7.
			transform.localPosition = Vector3.Lerp(transform.localPosition,targetPos,Time.deltaTime * charCont.velocity.magnitude * 0.6f);

			if(charCont.velocity.magnitude > 0.1f){
				walkend += Time.deltaTime;

				if(walkend > 0.3f){
					walkend = 0;

					// Flipping the flag switches sides, starting from rightvec set in Start.
					walkright = !walkright;
					if(walkright){
						targetPos = leftvec;
					}
					else{
						targetPos = rightvec;
					}
				}
			}
		}

	
	}
}
