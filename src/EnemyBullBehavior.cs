/*
 * Animator state behaviour that, on entering a state, writes its configured AnimationStates value
 * into the EnemyBull on the animator's object.
 */
using UnityEngine;

public class EnemyBullBehavior : StateMachineBehaviour {
	
	protected EnemyBull enemyBull;
	public AnimationStates behaviourEnemyState;

	public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
	{
		if (enemyBull == null) {
			enemyBull = animator.gameObject.GetComponent<EnemyBull> ();
		}
		enemyBull.enemyBullstate = behaviourEnemyState;
	}
}
