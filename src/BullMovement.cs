using UnityEngine;

/// <summary>
/// The player's bull, on the same object as its Animator.
/// </summary>
public class BullMovement : MonoBehaviour {

	public static float cur_health = 100;
	public static bool die;
	public AnimationStates currentState;
	public GameObject bar;

	void Start () {
		// Statics outlive scene loads, so each level starts alive.
		cur_health = 100;
		die = false;
	}

	public void BullDead () {
		GetComponent<Animator> ().SetBool ("isDead", true);
	}

	public void HealthBarControl (float myHealth) {
		bar.transform.localScale = new Vector3 (Mathf.Clamp (myHealth, 0f, 1f), bar.transform.localScale.y, bar.transform.localScale.z);
	}
}
