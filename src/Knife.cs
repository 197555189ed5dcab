/*
 * A melee attack run from the main camera: a Fire1 press while the game is not paused calls Fire,
 * which swings only when timer has passed rof. Shoot sphere-casts along the camera's view and, on
 * a hit, spawns dust, pushes rigidbodies, and either damages a Health or leaves a bullethole
 * decal. GunRecoil moves targetVec toward the hit for 0.03 s, and Update lerps the local position
 * toward targetVec at recoilspeed, so the weapon jabs out and eases back. The main camera must
 * carry MouseLook, and so must the root object.
 */
using UnityEngine;
using System.Collections;

public class Knife : Weapon {

	GameObject cam;

	public AudioClip shootSound;
	public GameObject bullethole;
	public GameObject dust;

	/// <summary>
	/// startVec is the resting local position; targetVec is where Update currently eases the weapon
	/// toward.
	/// </summary>
	Vector3 startVec,targetVec;

	public float dist = 5;
	public float rof = 0.2f;
	public float inac = 0.1f;
	/// <summary>
	/// Starting at 5 with rof 0.2 means the first swing is allowed at once.
	/// </summary>
	public float timer = 5;
	public float rotRecoil = 10;

	public int power = 1;	
	private float recoil = 0.1f;
	/// <summary>
	/// Only colliders on layers 0, 2, 8 and 10 can be struck.
	/// </summary>
	LayerMask mask = 1<<0 | 1<<2 | 1<<8 | 1<<10;

	public int shots = 1;

	private float recoilspeed = 5;

	void Start () {
		startVec = transform.localPosition;
		targetVec = startVec;

		cam = GameObject.FindGameObjectWithTag("MainCamera");
	}
	
	void Update () {

		// With timeScale at 0 the press is ignored, so no swing happens while paused.
		if(Input.GetButtonDown("Fire1") && Time.timeScale != 0){
			Fire();
		}

		// Lerping by deltaTime * recoilspeed closes a fixed share of the gap each frame, e.g. 5 *
		// 0.016 is about 8%.
		transform.localPosition = Vector3.Lerp(transform.localPosition,targetVec,Time.deltaTime * recoilspeed);

		timer += Time.deltaTime;

		if(recoil > 0.1f){
			recoil *= 0.95f;
		}

	}

	public override void Fire (){
		// Fire is the Weapon override, so other scripts go through the cooldown; Shoot itself
		// skips it.
		if(timer > rof){
			Shoot();
		}
	}

	public void Shoot(){

		int shotsLeft = shots;
		
		timer = 0;

		// do-while always casts at least once, even when shots is 0 or below.
		do {

			shotsLeft --;

			RaycastHit hit;
			
			// Each axis of the view direction gets up to ±inac of random spread before the ray is
			// built.
			Ray ray = new Ray(cam.transform.position,cam.transform.forward + new Vector3(Random.Range(-inac,inac),Random.Range(-inac,inac),Random.Range(-inac,inac)));
			
			// The return value is ignored; a miss leaves hit.collider null, which selects the else
			// branch below.
			Physics.SphereCast(ray, 0.2f, out hit, dist, mask);
			
			PitchChange();

			audio.PlayOneShot(shootSound);
			
			CameraShake();
			if(hit.collider){
				GameObject dustout = Instantiate(dust,hit.point,Quaternion.FromToRotation(Vector3.forward,hit.normal)) as GameObject;
				dustout.transform.parent = hit.collider.transform;
				
				Vector3 force = hit.point - transform.position;
				StartCoroutine(GunRecoil(force));
				if(hit.rigidbody){
					StartCoroutine(RigidForce(force,hit.point,hit.rigidbody));
				}
				// Damage needs a Health somewhere under the struck root, a collider not named
				// "shield", and a HitBoxMultiplier on the struck transform; without the multiplier
				// nothing is hurt and no decal is made.
				if(hit.transform.root.GetComponentInChildren<Health>() && hit.collider.name != "shield"){
					if(hit.transform.GetComponent<HitBoxMultiplier>()){
						float mult = hit.transform.GetComponent<HitBoxMultiplier>().multiplier;
						// Damage is power times the multiplier, rounded, e.g. power 1 and
						// multiplier 3 deal 3.
						hit.transform.root.GetComponentInChildren<Health>().Hurt(Mathf.RoundToInt(power * mult));
					}
				}
				else{
					// Objects on the "Rags" layer get dust but no decal.
					if(hit.transform.gameObject.layer != LayerMask.NameToLayer("Rags")){
						GameObject bullet = Instantiate(bullethole,hit.point,Quaternion.FromToRotation(-Vector3.forward,hit.normal)) as GameObject;
						bullet.transform.parent = hit.collider.transform;
					}
				}
			}
			else{
				// On a miss the recoil points along the parent's forward.
				StartCoroutine(GunRecoil(transform.parent.transform.forward));
			}

		} while(shotsLeft > 0);

	}

	public void PitchChange(){

		GetComponent<AudioSource>().pitch = Random.Range(0.9f,1.1f);

	}

	IEnumerator RigidForce(Vector3 push, Vector3 pos, Rigidbody rig){
		// Waiting for the fixed update applies the force in step with physics.
		yield return new WaitForFixedUpdate();
		
		// The velocity change is power/3 along the strike direction, e.g. power 1 gives about
		// 0.33.
		rig.AddForceAtPosition(push.normalized * power/3,pos,ForceMode.VelocityChange);
	}

	void CameraShake(){
		
		// With rotRecoil 10 and recoil 0.1 the pitch kick falls in -1 to 0.2, so it leans
		// negative; the yaw kick on the root is ±1.
		cam.GetComponent<MouseLook>().rotHori += Random.Range(-rotRecoil,rotRecoil*.2f) * recoil;
		transform.root.GetComponent<MouseLook>().rotVert += Random.Range(-rotRecoil,rotRecoil) * recoil;
		
	}
	
	IEnumerator GunRecoil(Vector3 dir){

		// The full, unnormalized offset to the hit becomes the target, in the parent's local
		// space.
		targetVec = transform.parent.InverseTransformDirection(dir);
		transform.rotation = Quaternion.LookRotation(dir);
		recoilspeed = 30;
		yield return new WaitForSeconds(0.03f);
		targetVec = startVec;
		recoilspeed = 6;
	}

}
