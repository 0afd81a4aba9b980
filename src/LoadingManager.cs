/*
 * Loads the scene named LevelName in the background and shows its progress on loadingSlider.
 * Update sets allowSceneActivation to true from the first frame, so the scene switches as soon as
 * loading finishes; above 0.8 progress the text changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class LoadingManager : MonoBehaviour { 

	public GameObject Music;
	public Text loadingText; 
	public string LevelName; 
	public Slider loadingSlider; 
	AsyncOperation asyncOper; 
	float num; 

	// Use this for initialization 
	void Start () 
	{ 
		// StartCoroutine runs load up to its first yield at once, so asyncOper is set before the
		// first Update reads it.
		startLoading (); 
		Destroy (Music);
	} 

	public void startLoading() 
	{ 
		StartCoroutine (load ()); 
	} 

	IEnumerator load() 
	{ 
		asyncOper = Application.LoadLevelAsync (LevelName); 
		asyncOper.allowSceneActivation = false; 
		yield return asyncOper; 
	} 

	void AlmostReady() 
	{ 
		loadingText.text = "差不多准备好了"; 
	} 

	public void ActivateScene() 
	{ 
		asyncOper.allowSceneActivation = true; 
	} 

	// Update is called once per frame 
	void Update () 
	{  
		loadingSlider.value = asyncOper.progress;
		if (asyncOper.progress > 0.8f) {
			AlmostReady (); 
		} 
		ActivateScene (); 
	}

}
