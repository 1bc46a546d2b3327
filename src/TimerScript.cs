using UnityEngine;
using UnityEngine.UI;

public class TimerScript : MonoBehaviour {

	public float timer = 100.0f;
	private int tmp;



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
		tmp = (int)timer;
		timerText.text = "Time Remaining: " + tmp.ToString();
		timerText.color = Color.red;
	}
}
