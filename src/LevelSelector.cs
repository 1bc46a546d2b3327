using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene names must match scenes listed in the build settings, or LoadScene fails.
/// </summary>
public class LevelSelector : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void SelectFirstLevel(){
		SceneManager.LoadScene("first");
	}

	public void SelectSecondLevel(){
		SceneManager.LoadScene("second");
	}

	public void SelectThirdLevel(){
		SceneManager.LoadScene("third");
	}

	public void SelectFourthLevel(){
		SceneManager.LoadScene("fourth");
	}

}
