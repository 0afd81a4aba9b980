/*
 * Drives one level of play. Awake shows a banner, hides every menu and sets the objective text for
 * PlayerPositionManager.currentLevel. Start loads the saved cash and opens the objective panel
 * with time frozen. The pause, time-up and failure menus slow Time.timeScale to 0.1.
 * levelComplete, reached from DestinationManager, awards cash, stars and the next level's unlock,
 * all saved to PlayerPrefs. Leaving the level sets the static Scene code before "AllScenes"
 * reloads: 0 for home, 1 for restart, 2 for next level.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {
	/// <summary>
	/// Static, so it outlives the scene reload; SocailManager.Start reads it to choose between the
	/// start menu and the loading screen.
	/// </summary>
	public static int Scene = 0;
	private float getTouchTime;
	public CymeVoStudio mCymeVo;
	public AudioSource mAudioSource;
	public AudioClip bgMusic;
	public AudioClip levelCompleteSound;
	/// <summary>
	/// Set by levelComplete from TimeManager.givingStars, then used both as the number of onStars
	/// to light and as the value saved for the level.
	/// </summary>
	private int starsRecieved;
	public GameObject[] onStars;
	public TimeManager mTimeManager;
	public static int isBannerCalled;
	/// <summary>
	/// Becomes true once levelComplete has run. Later levelComplete calls then return at once, so
	/// the collision path and the delayed trigger path award cash and stars only once. It also
	/// stops oppnentWon from slowing time after the finish.
	/// </summary>
	private bool isPlayerReached;
	public  PlayerPositionManager mPlayerPosManager;
	public Text cashEarn;
	/// <summary>
	/// Static copy of the "playerCash" pref, loaded in Start and raised by cashEarned, which writes
	/// it back after every change.
	/// </summary>
	public static int PLAYER_CASH;

	//MENUS Objects//
	public GameObject pauseMenu; 
	public GameObject levelFailedMenu; 
	public GameObject levelCompleteMenu;
	public GameObject timesUp;
	public GameObject objectiveMenu;
	public  Text objText;
	//MENUS Done//

	//Settings//
	public GameObject SettingManu;
	public GameObject MusicOffBtn;
	public GameObject MusicOnBtn;
	public GameObject SoundOnBtn;
	public GameObject SoundOffBtn;
	public GameObject backgroundMusic;
	public GameObject Low;
	public GameObject Medium;
	public GameObject High;

	/// <summary>
	/// Saves 1 under "SoundControll", the key SocailManager reads at startup to set
	/// AudioListener.volume, and swaps which sound button is visible.
	/// </summary>
	public void SoundOn(){
		SoundOnBtn.SetActive(false);
		SoundOffBtn.SetActive(true);
		PlayerPrefs.SetInt("SoundControll",1);
		AudioListener.volume = 1f;
	}

	public void SoundOff(){
		SoundOffBtn.SetActive(false);
		SoundOnBtn.SetActive(true);
		PlayerPrefs.SetInt("SoundControll",0);
		AudioListener.volume = 0f;
	}

	public void Setting()
	{
		SettingManu.SetActive (true);
	}

	public void SettingBackBtn()
	{
		SettingManu.SetActive (false);
	}

	/// <summary>
	/// Music is toggled by enabling or disabling the backgroundMusic object, and the choice is not
	/// saved.
	/// </summary>
	public void SettingMusicOn()
	{
		backgroundMusic.SetActive (true);
		MusicOnBtn.SetActive (true);
		MusicOffBtn.SetActive (false);
	}	

	public void SettingMusicOff(){
		backgroundMusic.SetActive (false);
		MusicOnBtn.SetActive (false);
		MusicOffBtn.SetActive (true);
	}

	/// <summary>
	/// Unlike SoundOn and SoundOff, these two only swap the buttons; nothing is saved and the
	/// volume stays as it was.
	/// </summary>
	public void SettingSoundOn()
	{
		SoundOnBtn.SetActive (true);
		SoundOffBtn.SetActive (false);
	}

	public void SettingSoundOff(){
		SoundOnBtn.SetActive (false);
		SoundOffBtn.SetActive (true);
	}

	public void LowQuality()
	{
		Low.SetActive (true);
		High.SetActive (false);
		QualitySettings.currentLevel = QualityLevel.Fastest;
		Debug.Log("LOw Quality");

	}

	/// <summary>
	/// Highlights Medium by tinting its Image yellow and the other two white, rather than toggling
	/// objects as the Low and High handlers do.
	/// </summary>
	public void MediumQuality()
	{
		Low.GetComponent<Image> ().color = Color.white;
		High.GetComponent<Image> ().color = Color.white;
		Medium.GetComponent<Image> ().color = Color.yellow;
		QualitySettings.currentLevel = QualityLevel.Fast;
		Debug.Log("Medium Quality");
	}

	public void HighQuality()
	{
		Low.SetActive (false);
		High.SetActive (true);
		QualitySettings.currentLevel = QualityLevel.Simple;
		Debug.Log("High Quality");
	}
	/// <summary>
	/// Runs before Start, so objectiveSetter fills objText before showObjectives opens the panel.
	/// Time.timeScale is reset to 1 because the previous run of this scene may have left it at 0.1
	/// or 0.3.
	/// </summary>
	void Awake()
	{
		LorroFenAdManager.Instance.ShowBanner(48, "main");
		Time.timeScale = 1;
		pauseMenu.SetActive (false);
		levelFailedMenu.SetActive (false);
		levelCompleteMenu.SetActive (false);
		objectiveMenu.SetActive (false);
		timesUp.SetActive (false);
		isPlayerReached = false;
		objectiveSetter (PlayerPositionManager.currentLevel);
	}
	// Use this for initialization
	void Start () {
		// GetInt returns 0 when the key is missing; SocailManager also creates the key with 0.
		PLAYER_CASH = PlayerPrefs.GetInt ("playerCash"); 
		hideOnStars ();
		showObjectives();
		mAudioSource.clip = bgMusic;
		mAudioSource.Play ();
	}

	// objective manager//
	public void showObjectives()
	{
		// A timeScale of 0 freezes physics and scaled timers while the panel is up; readForGame or
		// hideObjective restores it to 1.
		Time.timeScale = 0;
		objectiveMenu.SetActive (true);
		TimeManager.isTimerPaused = true;
	}

	public void readForGame()
	{
		Time.timeScale = 1;
		hideObjective();
	}

	public void hideObjective()
	{
		objectiveMenu.SetActive (false);
		Time.timeScale = 1;
		TimeManager.isTimerPaused = false;
	}
		
	/// <summary>
	/// Time.timeScale is 0.1, not 0, so the scene keeps moving slowly behind the menu. The level
	/// timer is stopped separately through TimeManager.isTimerPaused.
	/// </summary>
	public void pauseGame() { 
		LorroFenAdManager.Instance.ShowInterstitial("pause");
		pauseMenu.SetActive (true); 
		Time.timeScale = 0.1f; 
		TimeManager.isTimerPaused = true;
	} 

	public void resumeGame() { 
		pauseMenu.SetActive (false); 
		Time.timeScale = 1f; 
		TimeManager.isTimerPaused = false;
	} 

	// Update is called once per frame
	void Update () {	
	}

	public void restartGame(bool isDie) 
	{ 
		// On death the "failed" video plays first when there is one; the restart follows in its callback.
		if (isDie && LorroFenAdManager.Instance.HaveVideo ("failed")) {
				// The callback ignores succ, so the restart happens whether or not the video
				// finished.
				LorroFenAdManager.Instance.PlayLorroFenVideo ("failed", (succ) => {
					Scene = 1;
					Application.LoadLevel ("AllScenes"); 
				});
		}
		else {
			Scene = 1;
			Application.LoadLevel ("AllScenes"); 
		}
	} 

	/// <summary>
	/// Unlike pauseGame, this leaves TimeManager.isTimerPaused unchanged.
	/// </summary>
	public void timesUpNow() { 
		timesUp.SetActive (true);
		Time.timeScale = 0.1f; 
	}

	public void levelFailed() { 
		levelFailedMenu.SetActive (true); 
		Time.timeScale = 0.1f; 
	} 

	/// <summary>
	/// Slows the game to 0.3 only while the player has not finished; no menu is shown here.
	/// </summary>
	public void oppnentWon() { 
		if (!isPlayerReached) {
			Time.timeScale = 0.3f; 
		}
	} 

	/// <summary>
	/// starsRecieved is assigned before savingStarsToPrefs reads it, so the givingStars call must
	/// stay ahead of that line. Example: finishing level index 2 adds 3000 cash, saves the stars
	/// under "levelThreeStars" and sets "levelFour" to 1. Each completion overwrites the saved
	/// stars for that level, even when the new count is lower.
	/// </summary>
	public void levelComplete() 
	{ 
		if (isPlayerReached)
			return;
		LorroFenAdManager.Instance.ShowInterstitial("end");
		levelCompleteMenu.SetActive (true); 
		cashEarned (PlayerPositionManager.currentLevel);
		isPlayerReached = true; 
		starsRecieved = mTimeManager.givingStars (); 
		showOnStars (starsRecieved); 
		savingStarsToPrefs (PlayerPositionManager.currentLevel); 
		unlockLevels (PlayerPositionManager.currentLevel); 
	} 

	public void playLevelCompleteSounds()
	{  
		mAudioSource.clip = levelCompleteSound;
		mAudioSource.Play ();
	} 

	/// <summary>
	/// number must not exceed onStars.Length; 0 lights none.
	/// </summary>
	void showOnStars(int number) 
	{ 
		for (int a = 0; a < number; a++) {
			onStars [a].SetActive (true);}
	} 

	void hideOnStars()
	{ 
		for (int a = 0; a < onStars.Length; a++) {
			onStars [a].SetActive (false);
		}
	}

	/// <summary>
	/// Maps level indices 0 to 9 to one key per level, which LevelLockManager.gettingStarValues
	/// reads back. Any other index saves nothing.
	/// </summary>
	void savingStarsToPrefs(int number)
	{ 
		switch (number) 
		{
		case 0 :
			PlayerPrefs.SetInt ("levelOneStars", starsRecieved); 
			break; 
		case 1 :
			PlayerPrefs.SetInt ("levelTwoStars", starsRecieved); 
			break; 
		case 2 :
			PlayerPrefs.SetInt ("levelThreeStars", starsRecieved); 
			break;  
		case 3 :
			PlayerPrefs.SetInt ("levelFourStars", starsRecieved); 
			break;  
		case 4 :
			PlayerPrefs.SetInt ("levelFiveStars", starsRecieved); 
			break;  
		case 5 :
			PlayerPrefs.SetInt ("levelSixStars", starsRecieved); 
			break; 
		case 6 :
			PlayerPrefs.SetInt ("levelSevenStars", starsRecieved); 
			break;
		case 7 :
			PlayerPrefs.SetInt ("levelEightStars", starsRecieved); 
			break;
		case 8 :
			PlayerPrefs.SetInt ("levelNineStars", starsRecieved); 
			break;
		case 9 :
			PlayerPrefs.SetInt ("levelTenStars", starsRecieved); 
			break;
		} 
	} 

	/// <summary>
	/// Each case reads levelObjectives at the same index as the level; indices outside 0 to 9 leave
	/// objText unchanged.
	/// </summary>
	void objectiveSetter(int number) 
	{ 
		switch (number) 
		{ 
		case 0 :
			objText.text = mCymeVo.levelObjectives [0]; 
			break;
		case 1 :
			objText.text = mCymeVo.levelObjectives [1]; 
			break; 
		case 2 :
			objText.text = mCymeVo.levelObjectives [2]; 
			break;
		case 3 :
			objText.text = mCymeVo.levelObjectives [3]; 
			break;
		case 4 :
			objText.text = mCymeVo.levelObjectives [4]; 
			break;
		case 5 :
			objText.text = mCymeVo.levelObjectives [5]; 
			break;
		case 6 :
			objText.text = mCymeVo.levelObjectives [6]; 
			break;
		case 7 :
			objText.text = mCymeVo.levelObjectives [7]; 
			break;
		case 8 :
			objText.text = mCymeVo.levelObjectives [8]; 
			break;
		case 9 :
			objText.text = mCymeVo.levelObjectives [9]; 
			break;
		}
	} 

	/// <summary>
	/// Completing index n sets the unlock key of the level after it to 1. LevelLockManager reads
	/// the same key names, including "levelThere" for level three, so both classes must change
	/// together. Index 9 has no case and unlocks nothing.
	/// </summary>
	void unlockLevels(int number)
	{
		switch (number)
		{
		case 0 :
			PlayerPrefs.SetInt("levelTwo",1);
			break;
		case 1:
			PlayerPrefs.SetInt("levelThere", 1);
			break;
		case 2:
			PlayerPrefs.SetInt("levelFour",1);
			break;
		case 3 :
			PlayerPrefs.SetInt("levelFive", 1);
			break;
		case 4:
			PlayerPrefs.SetInt("levelSix",1);
			break;
		case 5:
			PlayerPrefs.SetInt("levelSeven", 1);
			break;
		case 6 :
			PlayerPrefs.SetInt("levelEight", 1);
			break;
		case 7:
			PlayerPrefs.SetInt("levelNine", 1);
			break; 
		case 8 :
			PlayerPrefs.SetInt("levelTen", 1);
			break;
		}
	}

	/// <summary>
	/// The reward grows with the level: 1000 per index step up to 8000, then 10000 and 12000. The
	/// new total is saved at once, and the text shows the total, not the reward. Example: with 5000
	/// cash, index 1 shows 7000.
	/// </summary>
	void cashEarned(int number)
	{
		switch (number)
		{
		case 0 :
			cashEarn.text = "获得的现金 "+ (PLAYER_CASH += 1000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 1 :
			cashEarn.text = "获得的现金 " + (PLAYER_CASH += 2000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 2 :
			cashEarn.text = "获得的现金 " + (PLAYER_CASH += 3000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 3 :
			cashEarn.text = "获得的现金 " + (PLAYER_CASH += 4000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 4 :
			cashEarn.text = "获得的现金 " + (PLAYER_CASH += 5000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 5 :
			cashEarn.text = "获得的现金 " + (PLAYER_CASH += 6000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 6 :
			cashEarn.text = "获得的现金 " + (PLAYER_CASH += 7000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 7:
			cashEarn.text = "现金总额"+ (PLAYER_CASH += 8000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 8 :
			cashEarn.text = "现金总额" + (PLAYER_CASH += 10000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		case 9 :
			cashEarn.text = "现金总额" + (PLAYER_CASH += 12000);
			PlayerPrefs.SetInt ("playerCash", PLAYER_CASH);
			break;
		}
	}

	/// <summary>
	/// unlockLevels repeats with the same index as in levelComplete and only rewrites the same 1.
	/// currentLevel is raised before the reload so the next scene builds the following level.
	/// </summary>
	public void nextLevel()
	{ 
		Scene = 2;
		mTimeManager.setPlayerCash ();
		Time.timeScale = 1;
		unlockLevels (PlayerPositionManager.currentLevel);
		PlayerPositionManager.currentLevel++;
		levelCompleteMenu.SetActive (false);
		Application.LoadLevel ("AllScenes");
	} 

	public void backToMain() {
		LorroFenAdManager.Instance.ShowInterstitial("home");
		Scene = 0;
		isBannerCalled = 0;
		Application.LoadLevel ("AllScenes"); 
	} 
} 
