/*
 * Enemy spawner started through Trig. Spawn waits a random minTime to maxTime, and if count is
 * below max it creates a random prefab from dudes at a random point from empt. It then starts
 * itself again. SpawnADD in the new object gets this spawner and lowers count when it is
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Spawner : Trigger {

	public int count = 0;

	public int max = 10;

	public float minTime = 1;
	public float maxTime = 5;

	public List<GameObject> dudes = new List<GameObject>();
	public List<GameObject> empt = new List<GameObject>();

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator Spawn(){
		// random wait
		yield return new WaitForSeconds(Random.Range(minTime,maxTime));

		if(count < max){
			// The int overload excludes the upper bound, so indices run 0 to Count-1; an empty
			// list fails on indexing.
			int whichs = Random.Range(0,empt.Count);	
			int whichd = Random.Range(0,dudes.Count);
			GameObject spn = Instantiate(dudes[whichd],empt[whichs].transform.position,Quaternion.identity) as GameObject;
			// Each prefab needs a SpawnADD in its children for count to go back down.
			spn.GetComponentInChildren<SpawnADD>().spawner = this;
			count ++;
		}

		// The loop runs on its own; each extra Trig call starts another loop alongside it.
		StartCoroutine(Spawn());
	}

	public override void Trig(){
		StartCoroutine(Spawn());
	}
}
