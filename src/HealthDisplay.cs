/*
 * Shows the hp of the Health found under the same root object in a box at the lower right while
 * the cursor is hidden.
 */
using UnityEngine;

public class HealthDisplay : MonoBehaviour
{

    public GUISkin guihud;
    Health hpComp;
	// Use this for initialization
	void Start () 
    {
        // Uses the first Health in the root's children.
        hpComp = transform.root.GetComponentInChildren<Health>();
	}
	
	void Update () {
	
	}

    void OnGUI()
    {
        if (!Screen.showCursor)
        {
            GUI.skin = guihud;
            GUI.Box(new Rect((Screen.width * 0.8f) - 20, (Screen.height * 0.8f) - 10, 80, 70), string.Empty);
            GUI.Label(new Rect(Screen.width * 0.8f, Screen.height * 0.8f, 100, 50), hpComp.hp.ToString());
        }
    }
}
