/*
 * Enemy-held gun that fires at a world point in targ, set by Enemy before it calls Fire. Fire only
 * checks the rate-of-fire timer; there is no ammo count. Each pellet is a ray from the barrel
 * toward targ with random offset, and it applies damage, physics force, dust and bullet holes the
 * same way the player gun does.
 */
using UnityEngine;
using System.Collections;


public class Gunbot : Weapon
{

    //stackers
    GameObject cam;

    //effs
    public AudioClip shootSound;
    public GameObject bullethole;
    public GameObject tracer;
    public GameObject dust;
    public GameObject barrel;
    /// <summary>
    /// Muzzle flame prefab spawned at the barrel and parented to this gun on each shot.
    /// </summary>
    public GameObject fire;

    //target
    public Vector3 targ;

   
    //values
    public float dist = 5.0f;
    public float rof = 0.2f;
    public float inac = 0.1f;
    public float timer = 5.0f;
    public int power = 1;

    //bullethole layermask
    public LayerMask mask = 1 << 2 | 1 << 8;

    //shots per shot
    public int shots = 1;

    void Update()
    {

        timer += Time.deltaTime;
    }

    public override void Fire()
    {
        if (timer > rof)
        {
            Shoot(targ);
        }
    }
    


    public void Shoot(Vector3 target)
    {
        int shotsLeft = shots;
        timer = 0.0f;
        
        PitchChange();
        
       audio.PlayOneShot(shootSound); 
       GetComponent<CasingEject>().Eject();
        GameObject fireout = Instantiate(fire, barrel.transform.position, transform.rotation) as GameObject;
        fireout.transform.parent = transform;
        fireout.transform.localScale = new Vector3(Random.Range(0.7f, 1.1f), Random.Range(0.7f, 1.1f), Random.Range(0.7f, 1.1f));
        fireout.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0f, 180f));
       do
        {
            Vector3 vec = new Vector3(Random.Range(-inac, inac), Random.Range(-inac, inac), Random.Range(-inac, inac));

            // The random offset has a fixed size, so the angular spread narrows as the target gets
            // farther from the barrel.
            Ray ray = new Ray(barrel.transform.position, target - barrel.transform.position + vec); //inaccuracy
            shotsLeft -= 1;

            RaycastHit hit;
            Physics.Raycast(ray, out hit, dist, mask);

            GameObject tracerout = Instantiate(tracer, barrel.transform.position, transform.rotation) as GameObject;

            // Without a hit collider, the ray reached dist or found nothing on the mask layers.
            if (hit.collider)
            {
                tracerout.GetComponent<Tracer>().end = hit.point;


               GameObject dustout = Instantiate(dust,hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal)) as GameObject;
               dustout.transform.parent = hit.collider.transform;
                
                Vector3 push = hit.point - transform.position;
               if(hit.rigidbody)
               {
                     StartCoroutine(RigidForce(push, hit.point, hit.rigidbody));
               }


               // There is no shield check here. Damage needs a HitBoxMultiplier on the hit
               // collider, and a hit on a Health holder without one leaves no hole.
               if (hit.transform.root.GetComponentInChildren<Health>())
               {

                   if (hit.transform.GetComponent<HitBoxMultiplier>())
                   {
                       float multi = hit.transform.GetComponent<HitBoxMultiplier>().multiplier;

                       // Rounded to an integer; for example power 1 with multiplier 3 deals 3.
                       hit.transform.root.GetComponentInChildren<Health>().Hurt(Mathf.RoundToInt(power * multi));
                   }


               }
               else if (hit.transform.gameObject.layer != LayerMask.NameToLayer("Rags"))
               {
                   GameObject hole = Instantiate(bullethole, hit.point, Quaternion.FromToRotation(-Vector3.forward, hit.normal)) as GameObject;
                   hole.transform.parent = hit.collider.transform;
               }


            }
            else
            {
                // A miss draws the tracer along the shot's ray.
                tracerout.GetComponent<Tracer>().end = ray.origin + ray.direction*dist;
            }

        } while (shotsLeft > 0);
        
    }

   
     public void PitchChange()
    {
        // Wider pitch variation than the player gun, from 0.9 to 1.1.
        GetComponent<AudioSource>().pitch = Random.Range(0.9f, 1.1f);
    }

    IEnumerator RigidForce(Vector3 push, Vector3 pos, Rigidbody rig)
   {
       // Waits for the physics step before the impulse is applied.
       yield return new WaitForFixedUpdate();
       rig.AddForceAtPosition(push.normalized * power, pos, ForceMode.Impulse);
   }
}
