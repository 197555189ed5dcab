/*
 * Drives an enemy that picks the nearest object carrying enemyTag, walks toward it along moveDir,
 * and either knifes it at close range or, when gunner is set, shoots it once it has line of sight.
 * Update handles movement, facing, gravity, target reacquisition and the "State" animator value
 * each frame. UpdatePath restarts itself to ask CharacterMoveSeek for a new path about every half
 * second. UpdateAttack runs one melee swing and clears attackb until the swing ends, so Update
 * starts at most one swing at a time.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour
{
    //defines
    public float speed = 10.0f;
    public float targDist = 2.0f;
    public int dmg = 10;
    private bool attackb = true;
    public string enemyTag = "Player";

    //stacker
    private CharacterController charcont;
    private Animator animc;
    private CharacterMoveSeek charmoveseek;
    public GameObject target;

    public Vector3 moveDir;
    public Vector3 fall;

    private int state;

    public bool gunner;

    public AudioClip knifeSound;

    private float attackTime = 1.0f;

    /// <summary>
    /// Layers the gunner's line-of-sight ray can hit; the ray only counts when the first collider
    /// it hits belongs to the target itself.
    /// </summary>
    public LayerMask mask = 1 << 0 | 1 << 2 | 1 << 8;

    public LayerMask knifemask = 1 << 0 | 1 << 2 | 1 << 8;

    /// <summary>
    /// Smoothed copy of the target position, used as the gunner's aim point so shots lag behind a
    /// moving target.
    /// </summary>
    private Vector3 sltarget;

    void Start()
    {

        //find first target
        if (GameObject.FindGameObjectWithTag(enemyTag))
        {
            // Only tagged objects closer than 1000 units can be picked; the loop keeps whichever
            // is nearest.
            float dis = 1000;
            foreach (GameObject g in GameObject.FindGameObjectsWithTag(enemyTag))
            {
                if (Vector3.Distance(this.transform.position, g.transform.position) < dis)
                {
                    dis = Vector3.Distance(this.transform.position, g.transform.position);
                    target = g;
                }
            }
        }

        animc = GetComponent<Animator>();

        // The random first delay spreads out path searches when many enemies spawn together.
        // UpdatePath waits before it touches charmoveseek, so assigning it on the following lines
        // still works.
        StartCoroutine("UpdatePath", Random.Range(0.1f, 0.6f));
        // Runs one swing immediately at spawn, which also sets attackb false until that swing
        // ends.
        StartCoroutine("UpdateAttack");
        charmoveseek = GetComponent<CharacterMoveSeek>();
        charcont = GetComponent<CharacterController>();

    }


    void Update()
    {

        if(charcont.isGrounded)
        {
            fall = Vector3.zero; //grounder
        }
        else
        {
            // A constant downward speed, not an accumulating one, so airborne enemies fall at 9.8
            // units per second.
            fall = new Vector3(0, -9.8f, 0); // gravity
        }

        //if target is lost or doesn't exist find another one

        if (!target && GameObject.FindGameObjectsWithTag(enemyTag).Length >= 1)
        {

            float dis = 1000;
            foreach (GameObject g in GameObject.FindGameObjectsWithTag(enemyTag))
            {
                if (Vector3.Distance(this.transform.position, g.transform.position) < dis)
                {
                    dis = Vector3.Distance(this.transform.position, g.transform.position);
                    target = g; //get target all over again if closer one is found
                }
            }
        }

        //if target exist change rotation to face towards target
        if (target)
        {
         // Moves 2*deltaTime of the way each frame, so at 60 fps it covers about 3% of the
         // remaining gap per frame.
         sltarget = Vector3.Lerp(sltarget,target.transform.position, Time.deltaTime*2);
        
         
          

        if(!gunner)
        {

            // The extra 0.2 is a dead zone. With targDist 2 the enemy stops at 2.2 units, inside
            // the 2.6 attack range checked below. moveDir is public and is not set in this class.
            if (Vector3.Distance(this.transform.position, target.transform.position) > targDist + 0.2f)
            {
                charcont.Move((moveDir * speed + fall) * Time.deltaTime);
                Vector3 rotVec = new Vector3(moveDir.x, 0, moveDir.z);
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(rotVec, Vector3.up), Time.deltaTime * 6);
            }
            else
            {
                charcont.Move(Vector3.zero + fall * Time.deltaTime);
                // The target's height is replaced with the enemy's own, so the enemy only turns
                // around the vertical axis.
                Vector3 rotVec = new Vector3(target.transform.position.x, (transform.position.y), target.transform.position.z) - transform.position;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(rotVec, Vector3.up), Time.deltaTime * 4);
            }
        }
        else
        {
            // Aims at 90% of the target's CharacterController height, so a gunner target must
            // carry that component.
            Ray ray = new Ray(transform.position, target.transform.position + Vector3.up * target.GetComponent<CharacterController>().height * 0.9f - transform.position);
            RaycastHit hit;
            Physics.Raycast(ray, out hit, 20.0f, mask);


           
            if (hit.collider && hit.collider.gameObject == target)
            {
                // Fires only when the target lies within 20 degrees of the enemy's facing, so it
                // turns toward the target before shooting.
                if (gunner && Time.timeScale != 0 && Mathf.Abs(Vector3.Angle(transform.forward, target.transform.position + Vector3.up - transform.position)) < 20.0f)
                {
                    if (target.GetComponent<CharacterController>())
                    {
                        GetComponentInChildren<Gunbot>().targ = (sltarget + Vector3.up * (target.GetComponent<CharacterController>().height * 0.7f));
                    }
                    else
                    {
                        GetComponentInChildren<Gunbot>().targ = sltarget;
                    }
                    GetComponentInChildren<Weapon>().Fire();
                }
                
                // The gunner stands still while it can see the target and only walks when sight is
                // blocked.
                charcont.Move(Vector3.zero + fall*Time.deltaTime);
                Vector3 rotVec = new Vector3(target.transform.position.x, (transform.position.y), target.transform.position.z) - transform.position;
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(rotVec, Vector3.up), Time.deltaTime * 3);

            }
            else
            {
                charcont.Move((moveDir * speed + fall) * Time.deltaTime);
                Vector3 rotVec = new Vector3(moveDir.x, 0, moveDir.z);
                transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(rotVec, Vector3.up), Time.deltaTime * 9);
            }
        }
        
        // In melee range the "State" parameter is held at 0 even while moving. Outside it, the
        // attack parameter is cleared and State becomes 1 only above 0.2 units per second.
        if(Vector3.Distance(this.transform.position, target.transform.position) <= targDist + 0.6f)
        {
               
            //melee attack
            if(attackb && !gunner)
            { 
                StartCoroutine("UpdateAttack");

            }
                state = 0;
                if (state != animc.GetInteger("State")) animc.SetInteger("State", state);
        }
        else
        {
            animc.SetInteger("attack", 0);

            if (charcont.velocity.magnitude > 0.2f)
                state = 1;
                else
                state = 0;

                if (state != animc.GetInteger("State")) animc.SetInteger("State", state);
        }

        }
        else
        {
            animc.SetInteger("attack", 0);
            animc.SetInteger("State", 0);
            charcont.Move(Vector3.zero + fall * Time.deltaTime);
        }
    }

    void Attack()
    {
        // Plays the knife sound on every swing, whether or not it lands.
        audio.PlayOneShot(knifeSound);
        Ray ray = new Ray(transform.position, transform.forward);
        RaycastHit hit;
        // A 0.4 radius sphere travels 1.1 units forward. Damage applies only when the first hit is
        // the target object itself.
        Physics.SphereCast(ray, 0.4f, out hit, 1.1f, knifemask);
        if(hit.collider && hit.collider.gameObject == target)
        {
            target.GetComponentInChildren<Health>().Hurt(dmg);
        }
    }

    IEnumerator UpdatePath(float t)
    {
        yield return new WaitForSeconds(t);
        if (target)
        {
            charmoveseek.Pathsearch(target.transform.position);

        }
        // Starting a new copy before this one ends makes path updates repeat every 0.5 seconds for
        // the enemy's lifetime.
        StartCoroutine("UpdatePath", 0.5f);


    }

    IEnumerator UpdateAttack()
    {
        // Cleared first, so Update won't start another swing while this one runs.
        attackb = false;
         
        animc.SetInteger("attack", 0);
        // With attackTime 1 the swing lands after 0.5 s and attackb returns 0.1 s later, giving
        // roughly one swing per 0.6 s.
        yield return new WaitForSeconds(attackTime*0.5f);
        animc.SetInteger("attack", 1);
        Attack();
        yield return new WaitForSeconds(0.1f);
        animc.SetInteger("attack", 0);
        attackb = true;
    }

}
