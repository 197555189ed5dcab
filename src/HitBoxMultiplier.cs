/*
 * Per-collider damage scale. Gun and Gunbot multiply power by it and round to an integer, and they
 * apply damage only through colliders that carry one.
 */
using UnityEngine;

public class HitBoxMultiplier : MonoBehaviour {

    public float multiplier = 1.0f;

	void Start () {
	
	}
	
	void Update () {
	
	}
}
