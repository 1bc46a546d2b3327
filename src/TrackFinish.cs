using UnityEngine;

public class TrackFinish : MonoBehaviour {


	public static bool civTrackFnish= false;

	// Use this for initialization
	void Start () {

		// The flag is static and outlives scene loads, so it is cleared here for each run.
		civTrackFnish = false;
	}
	
	// Update is called once per frame
	void Update () {
		
	}


	void OnTriggerEnter(Collider other ){

		if (other.gameObject.tag == "CannonFodder") {
			civTrackFnish = true;
		}
	}
}
