using UnityEngine.SceneManagement;

using UnityEngine;

public class SplashManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The menu loads after 4 seconds.
		Invoke("startGame",4f);
	}

	void startGame()
	{
		SceneManager.LoadScene("startMenu");
	}
	// Update is called once per frame
	void Update () {

	}
}
