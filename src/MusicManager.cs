using UnityEngine.SceneManagement;
using UnityEngine;

public class MusicManager : MonoBehaviour {

	public static MusicManager instance;

	// Use this for initialization
	void Start () {
		// The first instance is kept; later copies created by reloading the menu destroy
		// themselves.
		if (!instance) {
			instance = this;
		} else {
			Destroy (gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Music survives loads of build indices below 4 and is destroyed once a later scene is
		// loaded.
		if (Application.loadedLevel < 4)
			DontDestroyOnLoad (transform.gameObject);
		else
			Destroy (transform.gameObject);
	}
}
