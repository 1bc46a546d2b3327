using UnityEngine;
using UnityEngine.SceneManagement;

public class NavMeshFollow : MonoBehaviour {

    private EnemyBull bullDeadCheck;
    public GameObject enemyDust;
	// Use this for initialization
    private NavMeshAgent nav;
    private Animator anim;

    public Transform target;
	void Start () {
        // Update reads bullDeadCheck in every scene; nav and anim are cached only in the two named here.
        bullDeadCheck = GetComponent<EnemyBull>();
        if (SceneManager.GetActiveScene().name == "fifthv3" || SceneManager.GetActiveScene().name == "thirdv2") 
        {
         nav = GetComponent<NavMeshAgent>();
         anim = GetComponent<Animator>();
        
        }
       
       
	}
	
	// Update is called once per frame
	void Update () {

        // Once the bull is dead, its dust is hidden every frame. The block below is then skipped,
        // so nothing switches the dust back on.
        if (bullDeadCheck.enemyBullDead)
        {
            CancelInvoke("playAnim");
            enemyDust.SetActive(false);
        }
        if (SceneManager.GetActiveScene().name == "fifthv3" || SceneManager.GetActiveScene().name == "thirdv2") {
			if(bullDeadCheck.enemyBullDead==false){
				anim.SetFloat("walking", 1);
				enemyDust.SetActive(true);
        // The destination is reset every frame, so the agent keeps following the target as it
        // moves.
        GetComponent<NavMeshAgent> ().destination = target.position;
			}
			}
	}

    void OnCollisionEnter(Collision other)
    {

    }
}
