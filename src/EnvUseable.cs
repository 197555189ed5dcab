/*
 * Base class for objects the player can use; subclasses override Action.
 */
using UnityEngine;

public class EnvUseable : MonoBehaviour
{

	void Start ()
    {
	
	}

    /// <summary>
    /// Does nothing here; FlareAction overrides it.
    /// </summary>
    public virtual void Action()
    { 
    }

}
