/*
 * Runs Action on every EnvUseable child once, Tick seconds after Start. Separately, on every frame
 * in which boolTrigger and trigger are both true, it runs all of them again.
 */
using UnityEngine;
using System.Collections;

public class TimedEnvUse : MonoBehaviour {

	public bool boolTrigger;
	public bool trigger;

	public float Tick = 5;

	// Use this for initialization
	void Start () {
		// Started by name, so the coroutine can also be stopped by that name.
		StartCoroutine("TimedWait");
	}

	void Update () {
		if(boolTrigger && trigger){
			foreach(EnvUseable e in transform.GetComponentsInChildren<EnvUseable>()){
				e.Action();
			}
		}
	}

	IEnumerator TimedWait(){
		yield return new WaitForSeconds(Tick);

		foreach(EnvUseable e in transform.GetComponentsInChildren<EnvUseable>()){
			e.Action();
		}

	}
}
