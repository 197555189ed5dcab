using UnityEngine;

public class MouseSensitivity : MonoBehaviour {
	
	/// <summary>
	/// Static, so every script reads one shared value without holding a reference.
	/// </summary>
	public static float mousesenseX = 10.0f;
	public static float mousesenseY = 10.0f;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {
	
	}
}
