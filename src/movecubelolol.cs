using UnityEngine;

public class movecubelolol : MonoBehaviour {

    private Rigidbody rgbd;


	// Use this for initialization
	void Start () {
        rgbd = GetComponent<Rigidbody>();
	}
	
	// Update is called once per frame
	void Update () {
        // Force is added once per rendered frame, so the total push grows with the frame rate.
        rgbd.AddForce(300, 0, 0);
	}
}
