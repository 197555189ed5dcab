using UnityEngine;

public class ElevatorButton : Useable {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public override void Action()
	{
		Debug.Log("ButtonActive");
		// Forwards the press to every EnvUseable on this object and its children.
		foreach(EnvUseable e in transform.GetComponentsInChildren<EnvUseable>())
		{
			e.Action();
		}
	}
}
