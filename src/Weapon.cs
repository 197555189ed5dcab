using UnityEngine;

public class Weapon : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Override to attack; the base does nothing.
	/// </summary>
	public virtual void Fire(){

	}
}
