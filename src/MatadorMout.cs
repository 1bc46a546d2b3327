/*
 * Kills the matador when the bull gores it: each frame it copies the bull's current state, and
 * when an object tagged "Horns" hits it while that state is attack, it is pushed up and forward,
 * starts its death animation, leaves its spline path and sets the shared static flag.
 */
using UnityEngine;

public class MatadorMout : MonoBehaviour {

	public static bool matadorMout  = false;

	public AnimationStates moutState ;

	private Rigidbody rgbd ; 
	SWS.splineMove spl;
	BullMovement mov;


	public GameObject bull;
	Animator anim;

	Animator myanim;

	void Start () {
		anim = bull.GetComponent<Animator> ();
		mov = anim.gameObject.GetComponent<BullMovement> ();
		spl = GetComponent<SWS.splineMove> ();
		myanim = GetComponent<Animator> ();
		rgbd = GetComponent<Rigidbody> ();
		// The static flag would otherwise keep its value from the previous scene load.
		matadorMout = false;
	}

	void Update () {

		if (spl.stopped) {
			transform.LookAt (Camera.main.transform);
		}

		moutState = mov.currentState;
	}

	void OnCollisionEnter(Collision other){

		if (other.gameObject.tag == "Horns" && moutState == AnimationStates.attack) {

			Debug.Log ("seeng waj gya");
			rgbd.AddForce (0f, 200f, 200f);
			myanim.SetBool ("isdeath", true);
			spl.Stop ();
			matadorMout = true;

			Invoke ("DisableAudio", 0.5f);
		}
	}

	void DisableAudio(){
		// The child at index 3 depends on the order of children in the hierarchy.
		gameObject.transform.GetChild(3).gameObject.SetActive(false);

	}

}
