using UnityEngine;

public class ExitMenuOut : MonoBehaviour {

	public GameObject exitGui;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
		// This script only shows the menu; it never hides it.
		if (Input.GetKeyDown (KeyCode.Escape)) {
						exitGui.SetActive (true);
				}

	}
}
