/*
 * Lets a usable object switch its LensFlare on and off each time Action is called.
 */
using UnityEngine;

public class FlareAction : EnvUseable
{

    bool on;

    LensFlare flare;

	// Use this for initialization
	void Start ()
    {
        flare = transform.GetComponent<LensFlare>();
	}
	
	void Update ()
    {
	
	}

    public override void Action()
    {
        // on starts false, so the first call enables the flare.
        on = !on;
        if(on == true)
        {
            flare.enabled = true;
        }
        else
        {
            flare.enabled = false;
        }
    }

}
