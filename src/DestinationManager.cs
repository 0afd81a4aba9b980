/*
 * Marks a level's finish. When an object tagged with Tag enters the trigger, the finish camera
 * replaces the car camera and the completion sound plays. The object's rigidbody turns kinematic
 * after 1 second, and levelComplete runs after 3 seconds. A direct collision with a tagged object
 * calls levelComplete at once, and that method ignores repeat calls.
 */
using UnityEngine;


public class DestinationManager : MonoBehaviour { 

	private GameManager mGameManager;
	private Rigidbody playerRigidbody; 
	public  GameObject carCamra;
	public  GameObject DestinationCamra;

	public string Tag;

	void Awake()
	{
		DestinationCamra.SetActive (false);
	}
		

	void Start () {
	
		mGameManager = FindObjectOfType<GameManager>();
	}

	void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.CompareTag (Tag)) {
			Debug.Log ("inside the CollsionEnter"+col.gameObject.name);

			mGameManager.levelComplete ();

		}
	}

	void gameComplete(){
		mGameManager.levelComplete ();

	}
	void showFireWorks()
	{
		DestinationCamra.SetActive (true);
		carCamra.SetActive (false);
		mGameManager.playLevelCompleteSounds ();
	}

	void stopTheTruck()
	{
		playerRigidbody.isKinematic = true;
	}


	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag (Tag)) {
			Debug.Log ("inside the triggerEnter"+col.gameObject.name);
			showFireWorks ();
			playerRigidbody = col.gameObject.transform.GetComponent<Rigidbody> ();
			// Invoke finds these methods by their name strings, so renaming stopTheTruck or
			// gameComplete breaks these calls.
			Invoke ("stopTheTruck", 1f);
			Invoke("gameComplete", 3f);
		}
	}
}
