using UnityEngine;

/// <summary>
/// Set per state of the player's Animator; entering it copies behaviourState into BullMovement.
/// </summary>
public class BullBehavior : StateMachineBehaviour {

	public AnimationStates behaviourState;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		animator.gameObject.GetComponent<BullMovement> ().currentState = behaviourState;
	}
}
