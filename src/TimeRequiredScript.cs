/*
 * Counts time down, shows the truncated time2 as minutes:seconds, and on expiry marks the level
 * failed. It then shows levelfailedtext, pauses audio, sets the player's mass to 50000 and loads
 * Main after three seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TimeRequiredScript : MonoBehaviour {

	public bool islevelfailed;
	public Text timerLabel;
	public GameObject levelfailedtext;
	public GameObject Player;
	public Rigidbody Player1;
	public float time = 0;
	int minutes;
	int seconds;
	public int time2 = 0;

	// Use this for initialization
	void Start () {
						islevelfailed = false;
	}
	
	// Update is called once per frame
	void Update () {

		if (!islevelfailed) {
			time -= Time.deltaTime;

			// These values come from the previous frame's time2, for example 90 gives 1:30.
			minutes = time2/60;
			seconds = time2%60;
		}

		if (time2 >= 0 && !islevelfailed ) {

							// Truncation toward zero keeps -0.5 at 0, so failure waits until time
							// reaches -1.
							time2 = (int)time;
			timerLabel.text = string.Format("{0:0}:{1:00}", minutes, seconds);
		}
		if (time2 < 0 && !islevelfailed) {
			islevelfailed = true;
			levelfailedtext.SetActive (true);
					AudioListener.pause = true;
					Player1.mass = 50000;
			StartCoroutine (waitTime ());
		}
	}


	public IEnumerator waitTime()
	{
		yield return new WaitForSeconds(3f);
		SceneManager.LoadScene ("Main");
	}
}
