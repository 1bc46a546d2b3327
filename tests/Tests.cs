/*
 * Drives each game script through the stubbed engine. Each test builds objects in code, advances
 * time with Engine.Frame, sends collision and trigger messages through SendMessage, then checks
 * fields, the active scene and animator flags. xUnit makes a new instance for each test, so the
 * constructor loads thirdv2 before every test. That load clears the engine's script and timer
 * lists, so one test's components and Invokes never run in the next. Statics such as
 * BullMovement.cur_health, AudioListener.pause, Camera.main and TrackFinish.civTrackFnish are not
 * reset by it. Parallel runs are switched off because all of this state is static and shared.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class ScriptTests {

	public ScriptTests () {
		SceneManager.LoadScene ("thirdv2");
	}

	/// <summary>
	/// Each call makes a fresh object, so components from separate Add calls never share a
	/// GameObject.
	/// </summary>
	static T Add<T> (string tag = "Untagged") where T : Component, new () {
		return new GameObject { tag = tag }.AddComponent<T> ();
	}

	static void Hit (Component target, string message, GameObject other) {
		target.gameObject.SendMessage (message, new Collision (other));
	}

	/// <summary>
	/// OnTriggerEnter receives a Collider added to other, so the script reaches the entering object
	/// through that collider's gameObject.
	/// </summary>
	static void Enter (Component trigger, GameObject other) {
		trigger.gameObject.SendMessage ("OnTriggerEnter", other.AddComponent<Collider> ());
	}

	/// <summary>
	/// Engine.Frame skips scripts on inactive objects, and these objects carry none; starting
	/// hidden lets an assertion see a script switch them on.
	/// </summary>
	static GameObject Hidden () {
		var hidden = new GameObject ();
		hidden.SetActive (false);
		return hidden;
	}

	/// <summary>
	/// Only the attack state is registered, so currentState stays idle, the enum's default, until
	/// Play("attack") runs.
	/// </summary>
	static Animator PlayerBull () {
		var anim = Add<Animator> ("Player");
		anim.behaviours["attack"] = new BullBehavior { behaviourState = AnimationStates.attack };
		anim.gameObject.AddComponent<BullMovement> ().bar = new GameObject ();
		return anim;
	}

	/// <summary>
	/// Adds every component the enemy script touches on death, which the wear-down test checks one
	/// by one.
	/// </summary>
	static EnemyBull EnemyBull (Animator player) {
		var enemy = Add<EnemyBull> ("Enemy");
		var gameObject = enemy.gameObject;
		gameObject.AddComponent<Animator> ().behaviours["attack"] = new EnemyBullBehavior { behaviourEnemyState = AnimationStates.attack };
		gameObject.AddComponent<Rigidbody> ();
		gameObject.AddComponent<NavMeshAgent> ();
		gameObject.AddComponent<bl_MiniMapItem> ();
		enemy.AttackEnabler = new GameObject ();
		enemy.bar = new GameObject ();
		enemy.bull = player.gameObject;
		return enemy;
	}

	[Fact]
	public void PlayLoadsBuildIndexOne () {
		Add<PlayButton> ().PlayClicked ();
		Assert.Equal (1, SceneManager.GetActiveScene ().buildIndex);
	}

	[Fact]
	public void LevelSelectorLoadsEachLevel () {
		var selector = Add<LevelSelector> ();
		// Each pair holds a selector method and the scene name it must make active.
		foreach (var (select, level) in new (System.Action, string)[] { (selector.SelectFirstLevel, "first"), (selector.SelectSecondLevel, "second"), (selector.SelectThirdLevel, "third"), (selector.SelectFourthLevel, "fourth") }) {
			select ();
			Assert.Equal (level, SceneManager.GetActiveScene ().name);
		}
	}

	[Fact]
	public void EscapeShowsTheExitMenu () {
		var menu = Add<ExitMenuOut> ();
		menu.exitGui = Hidden ();
		// A frame with no key pressed leaves the menu hidden; PressKey only takes effect on the
		// following frame.
		Engine.Frame (1);
		Assert.False (menu.exitGui.activeSelf);
		Input.PressKey (KeyCode.Escape);
		Engine.Frame (1);
		Assert.True (menu.exitGui.activeSelf);
	}

	[Fact]
	public void TimerShowsWholeSecondsInRed () {
		var text = Add<Text> ();
		// 43 minus 0.25 is 42.75, and the label shows 42, so the fraction is dropped rather than
		// rounded.
		text.gameObject.AddComponent<TimerScript> ().timer = 43;
		Engine.Frame (0.25f);
		Assert.Equal ("Time Remaining: 42", text.text);
		Assert.Equal (Color.red, text.color);
	}

	[Fact]
	public void LevelFailsWhenTimeRunsOutThenReturnsToMain () {
		var level = Add<TimeRequiredScript> ();
		level.timerLabel = level.gameObject.AddComponent<Text> ();
		level.levelfailedtext = Hidden ();
		level.Player1 = Add<Rigidbody> ();
		level.time = 61;
		Engine.Frame (1);
		Engine.Frame (1);
		Assert.Equal ("1:00", level.timerLabel.text);
		// With no time left, the next frame fails the level: the text shows, audio pauses and the
		// player's mass becomes 50000.
		level.time = 0;
		Engine.Frame (1);
		Assert.True (level.levelfailedtext.activeSelf && AudioListener.pause);
		Assert.Equal (50000, level.Player1.mass);
		// Failure happened at Time.time 3, so Main is due at 6: the frame to 5.5 still shows
		// thirdv2 and the one to 6 loads Main.
		Engine.Frame (2.5f);
		Assert.Equal ("thirdv2", SceneManager.GetActiveScene ().name);
		Engine.Frame (0.5f);
		Assert.Equal ("Main", SceneManager.GetActiveScene ().name);
	}

	[Fact]
	public void HornsMooOnlyWhenAttackingCiviliansOrTheEnemy () {
		var bull = PlayerBull ();
		var horns = Add<AttackHorns> ("Horns");
		horns.bull = bull.gameObject;
		horns.mukka = Add<AudioSource> ();
		// The first frame runs Start on each script before any hit.
		Engine.Frame (1);
		// The player is still idle here, so even a civilian hit plays no moo.
		Hit (horns, "OnCollisionEnter", new GameObject { tag = "CannonFodder" });
		Assert.False (horns.mukka.isPlaying);
		bull.Play ("attack");
		Engine.Frame (1);
		// isPlaying never turns false in the stub, so the Enemy hit comes last and alone proves
		// the moo.
		Hit (horns, "OnCollisionEnter", new GameObject ());
		Assert.False (horns.mukka.isPlaying);
		Hit (horns, "OnCollisionEnter", new GameObject { tag = "Enemy" });
		Assert.True (horns.mukka.isPlaying);
	}

	[Fact]
	public void HornHitDuringTheAttackKillsTheMatador () {
		var bull = PlayerBull ();
		var matador = Add<MatadorMout> ();
		var body = matador.gameObject.AddComponent<Rigidbody> ();
		var path = matador.gameObject.AddComponent<SWS.splineMove> ();
		var anim = matador.gameObject.AddComponent<Animator> ();
		matador.bull = bull.gameObject;
		for (int i = 0; i < 4; i++)
			new GameObject ().transform.SetParent (matador.transform);
		Camera.main = Add<Camera> ();
		// The matador stays at the origin, so LookAt toward (0,0,-5) gives a direction of
		// (0,0,-5)/5, which is the forward.z of -1 checked below.
		Camera.main.transform.position = new Vector3 (0, 0, -5);
		var horns = new GameObject { tag = "Horns" };
		Engine.Frame (1);
		// Without the attack state, a Horns hit neither kills the matador nor stops its path.
		Hit (matador, "OnCollisionEnter", horns);
		Assert.False (anim.GetBool ("isdeath") || path.stopped);
		bull.Play ("attack");
		Engine.Frame (1);
		Hit (matador, "OnCollisionEnter", horns);
		Assert.True (anim.GetBool ("isdeath") && path.stopped && MatadorMout.matadorMout);
		// The stub's AddForce adds force over mass, so a velocity of 200 on a mass-1 body means a
		// push of 200 along z.
		Assert.Equal (200, body.velocity.z);
		// Half a second after the kill, child 3 is switched off and the matador has turned toward
		// the camera.
		Engine.Frame (0.5f);
		Assert.False (matador.transform.GetChild (3).gameObject.activeSelf);
		Assert.Equal (-1, matador.transform.forward.z);
	}

	[Fact]
	public void HornContactDuringTheAttackWearsTheEnemyBullDown () {
		var bull = PlayerBull ();
		var enemy = EnemyBull (bull);
		var horns = new GameObject { tag = "Horns" };
		Engine.Frame (1);
		// Horn contact before the attack leaves health at 100.
		Hit (enemy, "OnCollisionStay", horns);
		Assert.Equal (100, enemy.curr_health);
		bull.Play ("attack");
		Engine.Frame (1);
		Hit (enemy, "OnCollisionStay", horns);
		// HealthBarControl clamps its value to 0..1, so a bar of 0.99 means 99 health divided by
		// 100.
		Assert.Equal (0.99f, enemy.bar.transform.localScale.x);
		// From 1, one contact drops to 0 and the bull still lives; the next contact kills it and
		// runs every death step checked below.
		enemy.curr_health = 1;
		Hit (enemy, "OnCollisionStay", horns);
		Assert.False (enemy.enemyBullDead);
		Hit (enemy, "OnCollisionStay", horns);
		Assert.True (enemy.enemyBullDead && enemy.GetComponent<Rigidbody> ().isKinematic && enemy.GetComponent<Animator> ().GetBool ("isDead"));
		Assert.False (enemy.GetComponent<NavMeshAgent> ().enabled || enemy.GetComponent<bl_MiniMapItem> ().enabled || enemy.AttackEnabler.activeSelf);
	}

	[Fact]
	public void EnemyBullAttacksThePlayerUntilItDies () {
		var bull = PlayerBull ();
		var enemy = EnemyBull (bull);
		// Start, run by the first frame, resets this static to 100, and the first contact leaves
		// it there.
		BullMovement.cur_health = 1;
		Engine.Frame (1);
		Hit (enemy, "OnCollisionEnter", bull.gameObject);
		Assert.Equal (100, BullMovement.cur_health);
		Hit (enemy, "OnCollisionStay", bull.gameObject);
		Engine.Frame (0.5f);
		Hit (enemy, "OnCollisionStay", bull.gameObject);
		Engine.Frame (0.5f);
		Hit (enemy, "OnCollisionEnter", bull.gameObject);
		enemy.enemyBullstate = AnimationStates.idle;
		Engine.Frame (0.5f);
		Hit (enemy, "OnCollisionEnter", bull.gameObject);
		// By this point the player has lost 2 health, shown as a bar scale of 0.98.
		Assert.Equal (0.98f, bull.GetComponent<BullMovement> ().bar.transform.localScale.x);
		Engine.Frame (0.5f);
		// With 1 health left, one more hit sets the static die flag, and BullDead sets isDead on
		// the player's Animator.
		BullMovement.cur_health = 1;
		Hit (enemy, "OnCollisionEnter", bull.gameObject);
		Assert.True (BullMovement.die && bull.GetBool ("isDead"));
	}

	[Fact]
	public void EnemyHornsHitThePlayerDuringItsAttack () {
		var bull = PlayerBull ();
		var enemy = EnemyBull (bull);
		var horns = Add<EnemyBullHornAttack> ();
		horns.bull = enemy.gameObject;
		horns.mukka = Add<AudioSource> ();
		// Puts the enemy in its attack state before its horns touch the player.
		enemy.GetComponent<Animator> ().Play ("attack");
		Engine.Frame (1);
		Hit (horns, "OnCollisionEnter", bull.gameObject);
		Assert.True (enemy.GetComponent<Animator> ().GetBool ("isAttack") && horns.mukka.isPlaying);
	}

	[Fact]
	public void EnemyBullFollowsThePlayerUntilDead () {
		var bull = PlayerBull ();
		// The player sits at z 4, which the enemy's agent destination must copy after one frame.
		bull.transform.position = new Vector3 (3, 0, 4);
		var enemy = EnemyBull (bull);
		var follow = enemy.gameObject.AddComponent<NavMeshFollow> ();
		follow.target = bull.transform;
		follow.enemyDust = Hidden ();
		Engine.Frame (1);
		Assert.Equal (4, enemy.GetComponent<NavMeshAgent> ().destination.z);
		Assert.True (follow.enemyDust.activeSelf && enemy.GetComponent<Animator> ().GetFloat ("walking") == 1);
		enemy.enemyBullDead = true;
		Engine.Frame (1);
		Assert.False (follow.enemyDust.activeSelf);
		// The load removes every script registered so far, so only the follower added after it
		// runs, and it sees the enemy's dead flag still set.
		SceneManager.LoadScene ("first");
		follow.enemyDust.SetActive (true);
		enemy.gameObject.AddComponent<NavMeshFollow> ().enemyDust = follow.enemyDust;
		Engine.Frame (1);
		Assert.False (follow.enemyDust.activeSelf);
	}

	[Fact]
	public void OnlyAnEnemyEnteringGetsIsAttack () {
		var check = Add<CheckAttack> ();
		var civilian = Add<Animator> ("CannonFodder");
		var enemy = Add<Animator> ("Enemy");
		Enter (check, civilian.gameObject);
		Enter (check, enemy.gameObject);
		Assert.False (civilian.GetBool ("isAttack"));
		// Only the object tagged Enemy gets isAttack; the CannonFodder one keeps the default
		// false.
		Assert.True (enemy.GetBool ("isAttack"));
	}

	[Fact]
	public void OnlyCiviliansReachingTheTrackEndAreMarked () {
		var finish = Add<TrackFinish> ();
		// The static starts true, so the false after the frame and the Player entry shows it was
		// cleared, and only the CannonFodder entry sets it again.
		TrackFinish.civTrackFnish = true;
		Engine.Frame (1);
		Enter (finish, new GameObject { tag = "Player" });
		Assert.False (TrackFinish.civTrackFnish);
		Enter (finish, new GameObject { tag = "CannonFodder" });
		Assert.True (TrackFinish.civTrackFnish);
	}

	[Fact]
	public void CubeIsPushedAlongXEachFrame () {
		var body = Add<Rigidbody> ();
		body.gameObject.AddComponent<movecubelolol> ();
		Engine.Frame (1);
		Engine.Frame (1);
		// Two frames give 600, which is 300 of velocity per frame on a body of mass 1.
		Assert.Equal (600, body.velocity.x);
	}
}
