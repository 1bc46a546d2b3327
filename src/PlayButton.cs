using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayButton : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}



    public void PlayClicked() 
    {
        // Loads build index 1 in Build Settings, so the first level must occupy that slot.
        SceneManager.LoadScene(1);
    }
}
