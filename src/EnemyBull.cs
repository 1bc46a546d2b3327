/*
 * Tracks the enemy bull's health and the health of the object assigned to bull, and resolves their
 * collisions. Each frame, Update copies that object's BullMovement state into moutState.
 * EnemyBullBehavior writes the enemy's animator state into enemyBullstate. On first contact with
 * the Player during the enemy's attack state, the static BullMovement.cur_health drops by 2. While
 * the enemy touches Horns during the attack state in moutState, it drains the enemy's own health.
 * Reaching death disables the enemy's physics, navigation, minimap icon and repeating attacks.
 */
using UnityEngine;

public class EnemyBull : MonoBehaviour {

	public float curr_health = 100;

		public GameObject AttackEnabler;

		private float maxHealth = 100;
		private bl_MiniMapItem iconDisabler;
		public bool enemyBullDead = false;
		public AnimationStates enemyBullstate;
	public GameObject bar;

	private BullMovement mov;
	public GameObject bull;
	private Animator myanim;
	private Animator anim;
	public AnimationStates moutState;
	public float desiredHealth;

	// Use this for initialization
	void Start () {
			AttackEnabler.SetActive (true);
			enemyBullDead = false;
			maxHealth = 100;
			iconDisabler = GetComponent<bl_MiniMapItem>();
			curr_health = maxHealth;

		// bull supplies both the Animator and the BullMovement read later, so it must be assigned
		// before Start runs.
		anim = bull.GetComponent<Animator> ();
		mov = anim.gameObject.GetComponent<BullMovement> ();

		myanim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// OnCollisionStay reads this copy to decide whether a horn contact counts.
		moutState = mov.currentState;
	}

	void OnCollisionEnter (Collision other) {

		if (other.gameObject.tag == "Player" && enemyBullstate ==  AnimationStates.attack && enemyBullstate != AnimationStates.die && enemyBullDead == false) {
			BullMovement.cur_health = BullMovement.cur_health - 2;
			// This normalizes to a 0–1 bar value, for example 50 / 100 = 0.5. The death branch
			// fires only once cur_health is below zero.
			float calculatedHealth = BullMovement.cur_health/100;

			if (calculatedHealth < 0) {
				BullMovement.die = true;
				mov.BullDead();
			}

			mov.HealthBarControl (calculatedHealth);

		}
	}

	void OnCollisionStay (Collision other) {

		// The repeating attack begins one second after contact starts and then plays once per
		// second.
		if (other.gameObject.tag == "Player" && enemyBullstate != AnimationStates.die) {

			// Started once while the contact lasts; CancelInvoke below stops it when the bull dies.
			if (!IsInvoking ("playAttack"))
				InvokeRepeating ("playAttack", 1f, 1f);

			Debug.Log ("waaaaaaaaaaaaa");

		}

			
		if (other.gameObject.tag == "Horns" && moutState == AnimationStates.attack) {
			// Drops 1 per physics step of horn contact during the player's attack state, not once
			// per hit.
			curr_health--;
			SetHealthBar (curr_health / maxHealth);
				Debug.Log ("seeng waj gya");
			
			// The test is strictly below zero, so from 100 it takes 101 horn steps to kill the
			// bull.
			if (curr_health < 0) {
				GetComponent<Rigidbody> ().isKinematic = true;
				GetComponent<NavMeshAgent>().enabled = false;
				enemyBullDead = true;
				iconDisabler.HideItem();
			}
			
			
			// Once dead, every later horn step repeats these calls.
			if (enemyBullDead == true) {
				CancelInvoke("playAttack");
				myanim.SetBool ("isDead", true);
				AttackEnabler.SetActive (false);
			}
		}
	}


	void OnCollisionExit (Collision other)
	{
	}

	public void SetHealthBar (float myHealth)
	{
		// Clamping keeps a negative health from flipping the bar, while 0.5 gives half width.
		bar.transform.localScale = new Vector3(Mathf.Clamp(myHealth, 0f, 1f), bar.transform.localScale.y, bar.transform.localScale.z);
	}

	void playAttack()
	{
		myanim.Play ("attack");
	}
}
