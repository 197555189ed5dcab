using UnityEngine;

public class SpawnADD : MonoBehaviour {

	public Spawner spawner;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Frees a slot in the spawner when this enemy is destroyed.
	/// </summary>
	void OnDestroy(){
		spawner.count --;
	}

}
