/*
 * Builds the level-select screen from PlayerPrefs. Awake reads the unlock flags for levels two to
 * ten and the saved stars for all ten levels. Start copies the flags into levelLocks, disables
 * each button whose flag is 0 and removes the first child of the others, then lights each level's
 * stars. startLevel stores the chosen index in PlayerPositionManager.currentLevel and switches to
 * the loading screen.
 */
using UnityEngine;
using UnityEngine.UI;


public class LevelLockManager : MonoBehaviour {

	public GameObject[] OnStarsLevelOne;
	public GameObject[] OnStarsLevelTwo;
	public GameObject[] OnStarsLevelThree;
	public GameObject[] OnStarsLevelFour;
	public GameObject[] OnStarsLevelFive;
	public GameObject[] OnStarsLevelSix;
	public GameObject[] OnStarsLevelSeven;
	public GameObject[] OnStarsLevelEight;
	public GameObject[] OnStarsLevelNine;
	public GameObject[] OnStarsLevelTen;

	private int levelOneStars;
	private int levelTwoStars;
	private int levelThreeStars;
	private int levelFourStars;
	private int levelFiveStars;
	private int levelSixStars;
	private int levelSevenStars;
	private int levelEightStars;
	private int levelNineStars;
	private int levelTenStars;

	private int levelTwo;
	private int levelThree;
	private int levelFour;
	private int levelFive;
	private int levelSix;
	private int levelSeven;
	private int levelEight;
	private int levelNine;
	private int levelTen;

	/// <summary>
	/// Index a holds the flag for level a+2, and buttons[a] is the button it controls. Level one
	/// has no entry, so it is never locked here.
	/// </summary>
	private int[] levelLocks = new int[9];

	public GameObject[] buttons;
	public GameObject loadingScene;
	public GameObject levelSelectionScene;
	public GameObject StartMenuScene;

	void Awake()
	{		
		levelTwo = PlayerPrefs.GetInt ("levelTwo");
		// "levelThere" is the key GameManager.unlockLevels writes for level three.
		levelThree = PlayerPrefs.GetInt ("levelThere");
		levelFour = PlayerPrefs.GetInt ("levelFour");
		levelFive = PlayerPrefs.GetInt ("levelFive");
		levelSix = PlayerPrefs.GetInt ("levelSix");
		levelSeven = PlayerPrefs.GetInt ("levelSeven");
		levelEight = PlayerPrefs.GetInt ("levelEight");
		levelNine = PlayerPrefs.GetInt ("levelNine");
		levelTen = PlayerPrefs.GetInt ("levelTen");
		gettingStarValues ();

	}
	void Start()
	{
		levelLocks [0] = levelTwo;
		levelLocks [1] = levelThree;
		levelLocks [2] = levelFour;
		levelLocks [3] = levelFive;
		levelLocks [4] = levelSix;
		levelLocks [5] = levelSeven;
		levelLocks [6] = levelEight;
		levelLocks [7] = levelNine;
		levelLocks [8] = levelTen;
		lockUnlock ();
		allLevelStars ();
	}

	/// <summary>
	/// A flag of 0, which is also what GetInt returns for a missing key, makes the button
	/// non-interactable. Any other value destroys the button's first child.
	/// </summary>
	void lockUnlock()
	{
		for (int a = 0; a < levelLocks.Length; a++) {
			int num = levelLocks [a]; 
			if (num == 0) {
				Debug.Log ("value of num is now  " + num); 
				buttons [a].transform.GetComponent<Button> ().interactable = false; 
			} 
			else { 
				Destroy (buttons [a].transform.GetChild (0).gameObject); 
			} 
		}
	}

	/// <summary>
	/// levelNumber is the 0-based index that GameManager uses for objectives, rewards and unlocks.
	/// The field is static, so it survives the level's scene load.
	/// </summary>
	public void startLevel(int levelNumber)
	{
		PlayerPositionManager.currentLevel = levelNumber;
		loadingScene.SetActive (true);
		levelSelectionScene.SetActive (false);
	}

	public void backToMain()
	{
		levelSelectionScene.SetActive (false);
		StartMenuScene.SetActive (true);
	}

	void gettingStarValues()
	{
		levelOneStars =  PlayerPrefs.GetInt ("levelOneStars");
		Debug.Log (levelOneStars + " This is we get from Prefs for stars");
		levelTwoStars =  PlayerPrefs.GetInt ("levelTwoStars");
		levelThreeStars =  PlayerPrefs.GetInt ("levelThreeStars");
		levelFourStars =  PlayerPrefs.GetInt ("levelFourStars");
		levelFiveStars =  PlayerPrefs.GetInt ("levelFiveStars");
		levelSixStars =  PlayerPrefs.GetInt ("levelSixStars");
		levelSevenStars =  PlayerPrefs.GetInt ("levelSevenStars");
		levelEightStars =  PlayerPrefs.GetInt ("levelEightStars");
		levelNineStars =  PlayerPrefs.GetInt ("levelNineStars");
		levelTenStars =  PlayerPrefs.GetInt ("levelTenStars");
	}

	void allLevelStars()
	{
		starRecieved (OnStarsLevelOne, levelOneStars);
		starRecieved (OnStarsLevelTwo, levelTwoStars);
		starRecieved (OnStarsLevelThree, levelThreeStars);
		starRecieved (OnStarsLevelFour, levelFourStars);
		starRecieved (OnStarsLevelFive, levelFiveStars);
		starRecieved (OnStarsLevelSix, levelSixStars);
		starRecieved (OnStarsLevelSeven, levelSevenStars);
		starRecieved (OnStarsLevelEight, levelEightStars);
		starRecieved (OnStarsLevelNine, levelNineStars);
		starRecieved (OnStarsLevelTen, levelTenStars);
	}

	/// <summary>
	/// Only turns entries on, never off, so the star objects must start inactive. number must not
	/// exceed the array's length.
	/// </summary>
	public void starRecieved(GameObject[] OnStarsArray, int number)
	{
		for (int a = 0; a < number; a++) {
			OnStarsArray [a].SetActive (true);
		}
	}

	public void backToShop()
	{
		Application.LoadLevel ("shop");
	}
}
