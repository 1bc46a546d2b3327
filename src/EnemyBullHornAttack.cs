/*
 * Sets the bull animator's isAttack flag and plays the mukka sound when touching Player or Horns
 * while EnemyBull reports the attack state.
 */
using UnityEngine;

public class EnemyBullHornAttack : MonoBehaviour {

	public AudioSource mukka;
	private EnemyBull enemyBull;
	public GameObject bull;              
	private Animator anim;
	private AnimationStates states;
	// Use this for initialization
	void Start () {
		anim = bull.GetComponent<Animator> ();
		enemyBull = anim.gameObject.GetComponent<EnemyBull> ();
	}
	
	// Update is called once per frame
	void Update () {

		// The state is cached here each frame, so a collision uses the value from the latest
		// Update.
		states = enemyBull.enemyBullstate;
		Debug.Log (states);
	}

	void OnCollisionEnter (Collision other) {

		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Horns") {
			
			if (states == AnimationStates.attack) {
				
				anim.SetBool ("isAttack", true);
				Debug.Log ("whasdadsadasdad");
				mukka.Play ();
			}
		}
	}

}
