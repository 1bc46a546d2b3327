using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {

	public float timer = 100.0f;



	private Text timerText;



	// Use this for initialization
	void Start () {
		timerText = GetComponent<Text> ();
	}
	
	// Update is called once per frame
	void Update () {
		
		if (timer >= 0) {
			timer -= Time.deltaTime;
		}
		// The cast truncates toward zero, so 42.9 shows as 42. The last, slightly negative value
		// shows as 0.
		timerText.text = "Time Remaining: " + ((int)timer).ToString();
		timerText.color = Color.red;
	}
}
