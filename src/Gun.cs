/*
 * Player firearm driven by input. Fire checks fire rate and ammo and then calls Shoot. Shoot
 * spawns effects, kicks the camera and casts one ray per pellet to damage or mark what it hits. A
 * shared recoil value widens spread and camera kick with each pellet and decays every frame.
 * Reload and OnDisable manage ammo and the "RELOADING" text. BustGun can randomly detach the gun
 * as a physics prop.
 */
using UnityEngine;
using System.Collections;

public class Gun : Weapon 
{

    //stackers
    GameObject cam;

    //effs
    public AudioClip shootSound;
    public GameObject bullethole;
    public GameObject tracer;
    public GameObject dust;
    public GameObject barrel;
    public GameObject flash;
    public GameObject fire;
    public GameObject smoke;
    
    //sides
    public bool loading;
    public bool automatic;
    /// <summary>
    /// When set, Fire2 toggles between automatic and semi-automatic.
    /// </summary>
    public bool auto; //able to switch
    public bool zoomable;
    public bool silence;
    private bool zoomactive;

    //hud
    public GUISkin guihud;
    public Texture2D ammotex;
    string reloadtext = string.Empty;
    string semiText = string.Empty;

    //values
    public float dist = 5.0f;
    public float rof = 0.2f;
    public float inac = 0.1f;
    /// <summary>
    /// Seconds since the last shot; shooting needs it above rof, so it starts high enough to allow
    /// an immediate first shot.
    /// </summary>
    public float timer = 5.0f;
    public float rotRecoil = 10.0f;
    public int power = 1;
    public int ammo = 100;
    public int setammo = 30;
    /// <summary>
    /// Percent chance per shot that BustGun breaks the gun, from 1 to 100.
    /// </summary>
    public int breakChance = 1;
    /// <summary>
    /// The camera field of view used while scoped; fout is replaced in Start by the camera's
    /// current field of view and restored on unscope or disable.
    /// </summary>
    public int fin = 50;
    public int fout = 75;
    /// <summary>
    /// Spread and kick multiplier. It starts at 0.1, doubles per pellet while below 2, and decays
    /// 5% per frame back toward 0.1.
    /// </summary>
    private float recoil = 0.1f; 

    //bullethole layermask
    public LayerMask mask = 1 << 0 | 1 << 2 | 1 << 8 | 1 << 10;

    //shots per shot
    public int shots = 1;

    //animation values
    Vector3 recoilVec;
    Vector3 startVec;
    Vector3 targetVec;
    Vector3 rotvec;
    float recoilspeed = 5.0f;

    void Start()
    {
        if(auto)
        {
            if (!automatic)
            {
                semiText = "SemiAuto";
            }
            else
            {
                semiText = "FullAuto";
            }
        }

        // Runs after the auto check, so a gun that is both zoomable and switchable shows the scope
        // text.
        if(zoomable)
        {
            semiText = "Scoped Out";
        }


        rotvec = Vector3.zero;

        startVec = transform.localPosition;

        // The recoil pose sits 0.2 units back along local z from the rest position.
        recoilVec = startVec + new Vector3(0, 0, -0.2f);

        cam = GameObject.FindGameObjectWithTag("MainCamera");
        fout = (int)cam.GetComponent<Camera>().fieldOfView;
    }

    void OnEnable()
    {
        if(zoomable)
        {
            semiText = "Scoped Out";
        }
        zoomactive = false;
    }

    void OnDisable()
    {
        Debug.Log("quitted");
        // Restores the unscoped view so a scoped zoom doesn't stay on after a weapon switch.
        cam.GetComponent<Camera>().fieldOfView = fout;
        // Cancelling a reload midway leaves the magazine empty rather than refilled.
        if (loading)
        {
            loading = false;
            ammo = 0;
            StopCoroutine("Reload");
            reloadtext = string.Empty;
            rotvec = Vector3.zero; 
            
        }
    }

	void Update ()
    {
	    //shooting one or twice
        if (zoomable && Input.GetButtonDown("Fire2"))
        {
            Zoomin();
        }
        // When a gun is both zoomable and switchable, one Fire2 press toggles both.
        if(auto && Input.GetButtonDown("Fire2"))
        {
            SwitchAuto();
        }

        if(automatic && Input.GetButton("Fire1") && Time.timeScale != 0.0f)
        {
            Fire();
        }
        if(!automatic && Input.GetButtonDown("Fire1") && Time.timeScale != 0.0f)
        {
            Fire();
        }

        // Blocked within rof after a shot, during a reload, or when the magazine is already full.
        if(Input.GetButtonDown("Reload") && timer> rof && ammo != setammo && !loading)
        { 
            StartCoroutine("Reload");
        }

        //animation
        transform.localPosition = Vector3.Lerp(transform.localPosition, targetVec, Time.deltaTime * recoilspeed);
        transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(rotvec), Time.deltaTime * 10.0f);

        //add timer
        timer += Time.deltaTime;
        if (recoil > 0.1f)
        {
            recoil *= 0.95f;
        }
	    
	}

    public override void Fire()
    {
        if(timer > rof && ammo > 0)
        {
            ammo -= 1;
            Shoot();
            BustGun();
        }
        // Shoot resets timer to 0, so the shot that empties the gun doesn't start the reload. The
        // next Fire call after rof does.
        if (timer > rof && ammo < 1 && !loading)
        {
            StartCoroutine("Reload");
        }
    }

    public void Shoot()
    {
        int shotsLeft = shots;
        timer = 0.0f;

        PitchChange();
        
        audio.PlayOneShot(shootSound); 
        if(!silence)
        {
            GameObject flashout = Instantiate(flash, barrel.transform.position, Quaternion.identity) as GameObject;
            flashout.transform.parent = transform;

            GameObject fireout = Instantiate(fire, barrel.transform.position, transform.rotation) as GameObject;
            fireout.transform.parent = transform;
            // Random scale and roll keep repeated muzzle flames from looking identical.
            fireout.transform.localScale = new Vector3(Random.Range(0.7f, 1.1f), Random.Range(0.7f, 1.1f), Random.Range(0.7f,1.1f));
            fireout.transform.localEulerAngles = new Vector3(0, 0, Random.Range(0f, 180f));
        }
        Instantiate(smoke, barrel.transform.position, transform.rotation);

        
        GetComponent<CasingEject>().Eject();

        StartCoroutine(GunRecoil());
        CameraShake();

        do
        {
            float stillSpread = 0.75f;

            Vector3 vec = new Vector3(Random.Range(-inac, inac), Random.Range(-inac, inac), Random.Range(-inac, inac));

           // Standing still or moving slowly, under 1.25 units per second, gets a base spread
           // factor of 0.25; faster movement relies on speed alone.
           if(transform.root.GetComponent<CharacterController>().velocity.magnitude*0.2f <0.25f)
           {
               stillSpread = 0.25f;
           }
           else 
           {
               stillSpread = 0;
           }

            // Offset is vec × recoil × (speed × 0.2 + stillSpread). Standing still with recoil 0.1
            // and inac 0.1 gives at most 0.0025 per axis; at 5 units per second it reaches 0.01.
            Ray ray = new Ray(cam.transform.position, cam.transform.forward + vec * recoil * (transform.root.GetComponent<CharacterController>().velocity.magnitude * 0.2f+stillSpread)); //inaccuracy
            shotsLeft -= 1;
            // With several pellets the multiplier climbs during one shot, 0.1, 0.2, 0.4 and so on,
            // so later pellets spread more.
            if(recoil < 2)
            {
                recoil *= 2;
            }

            RaycastHit hit;
            Physics.Raycast(ray, out hit, dist, mask);

            GameObject tracerout = Instantiate(tracer, barrel.transform.position, transform.rotation) as GameObject;

            if (hit.collider)
            {
                tracerout.GetComponent<Tracer>().end = hit.point;


               // Parenting to the hit collider makes impact effects move with the object they hit.
               GameObject dustout = Instantiate(dust,hit.point, Quaternion.FromToRotation(Vector3.forward, hit.normal)) as GameObject;
               dustout.transform.parent = hit.collider.transform;
                
                Vector3 push = hit.point - transform.position;
               if(hit.rigidbody)
               {
                     // The force is applied at the next physics step; its size is power, along the
                     // line from the gun to the hit point.
                     StartCoroutine(RigidForce(push, hit.point, hit.rigidbody));
               }


               // Objects with a Health component take damage only through a collider carrying
               // HitBoxMultiplier; other hits on them deal none and leave no bullet hole.
               if (hit.transform.root.GetComponentInChildren<Health>() && hit.collider.name != "shield")
               {
                   if (hit.transform.GetComponent<HitBoxMultiplier>())
                   {
                       float multi = hit.transform.GetComponent<HitBoxMultiplier>().multiplier;

                       // Rounded to an integer, so power 1 with a multiplier below 0.5 deals 0
                       // damage.
                       hit.transform.root.GetComponentInChildren<Health>().Hurt(Mathf.RoundToInt(power*multi));
                   }


               }
               else if(hit.transform.gameObject.layer != LayerMask.NameToLayer("Rags"))
               {
                   GameObject hole = Instantiate(bullethole, hit.point, Quaternion.FromToRotation(-Vector3.forward, hit.normal)) as GameObject;
                   hole.transform.parent = hit.collider.transform;
               }


            }
            else
            {
                tracerout.GetComponent<Tracer>().end = cam.transform.position + cam.transform.forward*dist;
            }

        } while (shotsLeft > 0);
       
    }

   public void PitchChange()
    {
        // Small random pitch changes keep repeated shots from sounding identical.
        GetComponent<AudioSource>().pitch = Random.Range(0.98f, 1.02f);
    }

    IEnumerator RigidForce(Vector3 push, Vector3 pos, Rigidbody rig)
   {
       yield return new WaitForFixedUpdate();
       rig.AddForceAtPosition(push.normalized * power, pos, ForceMode.Impulse);
   }


    void CameraShake()
    {
        float stillKick = 0.75f;
        
        if (transform.root.GetComponent<CharacterController>().velocity.magnitude < 0.75f)
        {
            stillKick = 0.75f;
        }
        else
        {
            stillKick = 0;
        }

        // The horizontal range, from -rotRecoil to 0.2×rotRecoil, leans toward negative kicks.
        // Below 0.75 units per second the still bonus of 0.75 applies.
        cam.GetComponent<MouseLook>().rotHori += Random.Range(-rotRecoil , rotRecoil * 0.2f) * recoil * (transform.root.GetComponent<CharacterController>().velocity.magnitude * 0.2f + stillKick);
        cam.transform.parent.GetComponent<MouseLook>().rotVert += Random.Range(-rotRecoil, rotRecoil) * recoil * (transform.root.GetComponent<CharacterController>().velocity.magnitude * 0.2f + stillKick);
    }

    void OnGUI()
    {
        // The HUD is drawn only while the cursor is hidden.
        if (!Screen.showCursor)
        {
            GUI.skin = guihud;
            GUI.Box(new Rect((Screen.width  * 0.2f) - 60, (Screen.height * 0.8f) - 10, 120, 70), string.Empty);
            GUI.DrawTexture(new Rect((Screen.width * 0.2f) - 50 , Screen.height * 0.8f, 50, 50), ammotex);
            GUI.Label(new Rect((Screen.width * 0.2f) + 10, Screen.height * 0.8f, 200, 50), ammo.ToString());

            GUI.Label(new Rect((Screen.width/2)-20, Screen.height * 0.2f, 200, 50), reloadtext);
            GUI.Label(new Rect((Screen.width / 2) - 20, Screen.height * 0.8f, 200, 50), semiText);

        }
    }

    //animation
    IEnumerator GunRecoil()
    {
        // Jumps back quickly at speed 10 for 0.03 s, then eases forward at speed 2.
        targetVec = recoilVec;
        recoilspeed = 10.0f;
        yield return new WaitForSeconds(0.03f);
        targetVec = startVec;
        recoilspeed = 2.0f;
    }

    //weapon
    void BustGun()
    {
        // An integer from 1 to 100, so breakChance 1 breaks the gun on about 1 in 100 shots.
        int roll = Random.Range(1, 101);
        if(roll <= breakChance)
        {
            reloadtext = string.Empty;
            semiText = string.Empty;
           // Changes the WeaponUser on the main camera: whicwWeap becomes 1 and the first guns
           // slot is emptied.
           GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WeaponUser>().whicwWeap = 1;
            GameObject.FindGameObjectWithTag("MainCamera").GetComponent<WeaponUser>().guns[0] = null;
            GameObject wep = transform.parent.gameObject;
            transform.parent = null;
            // Turns the gun into a free physics object thrown forward with spin, stops its own
            // Update, and removes it after 20 seconds.
            transform.rigidbody.isKinematic = false;
            GetComponent<Collider>().enabled = true;
            Destroy(GetComponent<WeaponPK>());
            rigidbody.AddForce(wep.transform.forward * Random.Range(3, 7), ForceMode.VelocityChange);
            rigidbody.AddTorque(new Vector3(Random.Range(-100, 100), Random.Range(-100, 100), Random.Range(-100, 100)), ForceMode.VelocityChange);
            enabled = false;
            Destroy(gameObject, 20.0f);
        }
    }


    IEnumerator Reload()
    {
        loading = true;
        ammo = 0;
        reloadtext = "RELOADING";
        rotvec = new Vector3(20, -30, 30);
        // Ammo is 0 and the gun is tilted to a reload pose for two seconds before the magazine
        // refills.
        yield return new WaitForSeconds(2.0f);
        rotvec = Vector3.zero;
        ammo = setammo;
        reloadtext = string.Empty;
        loading = false;
         
    }

    void SwitchAuto()
    {
        automatic = !automatic;
        if (!automatic)
        {
            semiText = "SemiAuto";
        }
        else
        {
            semiText = "FullAuto"; 
        }
    }

  void Zoomin()
    {
        zoomactive = !zoomactive;
        if (zoomactive)
        {
            semiText = "Scoped In";
            cam.GetComponent<Camera>().fieldOfView = fin;
        }
        else
        {
            semiText = "Scoped Out";
            cam.GetComponent<Camera>().fieldOfView = fout;
        }

    }

}
