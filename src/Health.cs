/*
 * Tracks hit points and handles death. When hp drops below 1, Hurt turns the character into a
 * ragdoll if bones is set and also calls DieElse.Die if that component is present.
 */
using UnityEngine;
using System.Collections.Generic;

public class Health : MonoBehaviour {

    public int hp = 100;
    public bool bones;
    public GameObject mainBone;
    public GameObject spine;
    public GameObject skin;
    public List<GameObject> otherskins = new List<GameObject>();
	
	void Start () 
    {
	
	}
	
	void Update () 
    {
	
	}

    /// <summary>
    /// With hp 5 and dmg 10, hp becomes -5 and the death branch runs. Values of 1 or more leave the
    /// object alive.
    /// </summary>
    public void Hurt(int dmg)
    {
        hp -= dmg;
        if(hp <1)
        {
            if(bones)
            {
                Die();
            }
            if(GetComponent<DieElse>())
            {
                GetComponent<DieElse>().Die(); 
            }
        
        }
            
    }

    void Die()
    {
        foreach(GameObject skinn in otherskins)
        {
            // Reparenting the skins under mainBone lets them follow the ragdoll and be destroyed
            // with it.
            skinn.transform.parent = mainBone.transform;
        }
        // The animator is turned off before the rigidbodies become non-kinematic, so physics
        // drives the bones.
        transform.root.GetComponentInChildren<Animator>().enabled = false;
        foreach(Rigidbody rig in transform.root.GetComponentsInChildren<Rigidbody>())
        {
            rig.isKinematic = false;
        }
        mainBone.transform.parent = null;
        spine.transform.parent = mainBone.transform;
        skin.transform.parent = mainBone.transform;
        // The detached ragdoll stays for 10 seconds, but the object holding this Health is
        // destroyed right away.
        Destroy(mainBone, 10.0f);
        Destroy(gameObject);

    }
}
