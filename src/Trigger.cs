using UnityEngine;

/// <summary>
/// Base for objects started by an event; Trig does nothing unless overridden.
/// </summary>
public class Trigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public virtual void Trig(){

	}

}
