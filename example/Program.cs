// Plays Unity's part: the menu, then a level.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

GameObject Make(string tag = "Untagged") => new GameObject { tag = tag };
// Sends OnCollisionEnter to every script on at, with other as the object it collided with; scripts
// without that method are skipped.
void Hit(GameObject at, GameObject other) => at.SendMessage("OnCollisionEnter", new Collision(other));
void Say(string line) => System.Console.WriteLine("== " + line);
// Holds the method rather than a result, so each scene() call reads whichever scene is active at
// that moment.
var scene = SceneManager.GetActiveScene;

Make().AddComponent<PlayButton>().PlayClicked();
Say($"Play: build index {scene().buildIndex}");
Make().AddComponent<LevelSelector>().SelectThirdLevel();
Say($"Level chosen: {scene().name}");

// Loading clears the engine's script and timer lists, so the menu scripts above get no more frames
// and everything built below belongs to the level.
SceneManager.LoadScene("thirdv2");
Camera.main = Make().AddComponent<Camera>();
var player = Make("Player");
var anim = player.AddComponent<Animator>();
// Play calls the registered behaviour's OnStateEnter, which copies its state into
// BullMovement.currentState; idle is the enum's default, so only the attack entry changes
// anything.
anim.behaviours["idle"] = new BullBehavior();
anim.behaviours["attack"] = new BullBehavior { behaviourState = AnimationStates.attack };
player.AddComponent<BullMovement>().bar = Make();
var horns = Make("Horns");
var attackHorns = horns.AddComponent<AttackHorns>();
attackHorns.bull = player;
attackHorns.mukka = horns.AddComponent<AudioSource>();

var matador = Make();
matador.AddComponent<Rigidbody>();
matador.AddComponent<SWS.splineMove>();
matador.AddComponent<Animator>();
matador.AddComponent<MatadorMout>().bull = player;
// Four children, so GetChild(3) in the matador printout has an object to read.
for (int i = 0; i < 4; i++)
	Make().transform.SetParent(matador.transform);

var enemy = Make("Enemy");
enemy.AddComponent<Animator>().behaviours["attack"] = new EnemyBullBehavior { behaviourEnemyState = AnimationStates.attack };
enemy.AddComponent<Rigidbody>();
enemy.AddComponent<NavMeshAgent>();
enemy.AddComponent<bl_MiniMapItem>();
var enemyBull = enemy.AddComponent<EnemyBull>();
enemyBull.bar = Make();
enemyBull.bull = player;
var follow = enemy.AddComponent<NavMeshFollow>();
follow.enemyDust = Make();
follow.target = player.transform;
var enemyHorns = Make();
var hornAttack = enemyHorns.AddComponent<EnemyBullHornAttack>();
hornAttack.bull = enemy;
hornAttack.mukka = enemyHorns.AddComponent<AudioSource>();
enemyBull.AttackEnabler = enemyHorns;

var timer = Make().AddComponent<Text>();
timer.gameObject.AddComponent<TimerScript>();
var level = Make().AddComponent<TimeRequiredScript>();
level.timerLabel = level.gameObject.AddComponent<Text>();
level.levelfailedtext = Make();
level.Player1 = player.AddComponent<Rigidbody>();
level.time = 8;
var exitGui = Make();
Make().AddComponent<ExitMenuOut>().exitGui = exitGui;
// These start inactive so the printouts show whether a script switched them on.
foreach (var hidden in new[] { exitGui, level.levelfailedtext, follow.enemyDust })
	hidden.SetActive(false);

Engine.Frame(1);
Engine.Frame(1);
Say($"{timer.text}, {level.timerLabel.text}; enemy dust {follow.enemyDust.activeSelf}");
enemy.SendMessage("OnCollisionStay", new Collision(player));
Engine.Frame(1);
Hit(enemy, player);
// Puts the player in the attack state at once; the tests show horn, matador and enemy hits only
// take effect in that state.
anim.Play("attack");
Engine.Frame(1);
Hit(enemyHorns, player);
Say($"Enemy attacks: player health {BullMovement.cur_health}, moo {hornAttack.mukka.isPlaying}");
Hit(horns, Make("CannonFodder"));
Say($"Civilian gored: moo {attackHorns.mukka.isPlaying}");
Hit(matador, horns);
Engine.Frame(1);
Say($"Matador gored: dead {MatadorMout.matadorMout}, audio {matador.transform.GetChild(3).gameObject.activeSelf}");
// Each contact in the attack costs the enemy 1 health; the test shows a bull at 1 survives one
// more contact and dies on the next, so from 100 this sends about 101 messages.
while (!enemyBull.enemyBullDead)
	enemy.SendMessage("OnCollisionStay", new Collision(horns));
Engine.Frame(1);
Say($"Enemy gored: health {enemyBull.curr_health}, dust {follow.enemyDust.activeSelf}");
Input.PressKey(KeyCode.Escape);
Engine.Frame(1);
Say($"Escape: exit menu {exitGui.activeSelf}");
while (!level.islevelfailed)
	Engine.Frame(1);
Say($"Time out: failed text {level.levelfailedtext.activeSelf}, player mass {level.Player1.mass}");
// The tests show the failed level loads Main three seconds after failing, so a single three-second
// frame reaches it.
Engine.Frame(3);
Say($"3 s later: {scene().name}");
