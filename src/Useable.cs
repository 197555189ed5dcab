using UnityEngine;

public class Useable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	/// <summary>
	/// Override to act when used; the base does nothing.
	/// </summary>
	public virtual void Action(){

	}
}
