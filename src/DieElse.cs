using UnityEngine;

public class DieElse : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	/// <summary>
	/// Does nothing by default. Subclasses such as Dronedie supply the death behaviour.
	/// </summary>
	public virtual void Die () {
	}
}
