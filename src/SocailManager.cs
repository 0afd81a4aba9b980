/*
 * Runs the menu scene. Start picks the visible screen from GameManager.Scene, creates the
 * "SoundControll" and "playerCash" prefs when missing, applies the saved volume and resets
 * Time.timeScale to 1. The sound buttons save and apply the volume. gotoShop opens level selection
 * with a banner. quitGame needs two presses within 5 seconds: the first shows a toast and the
 * second calls ShowExit.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocailManager : MonoBehaviour {

	public GameObject SoundOnBtn;
	public GameObject SoundOffBtn;
	public GameObject StartMenuScene;
	public GameObject ShopScene;
	public GameObject levelSelectionScene;
	public GameObject loadingScene;



	private float _intervalExitTime;
	private bool _isFirstExit = true;

	void Start()
	{
		// GameManager.Scene picks the screen: 0 the start menu; 1 (restart) and 2 (next level) the
		// loading screen, which loads the level.
		StartMenuScene.SetActive(GameManager.Scene == 0);
		ShopScene.SetActive(false);
		levelSelectionScene.SetActive(false);
		loadingScene.SetActive(GameManager.Scene != 0);
		// A missing key is stored as 1, so a first run starts with sound on.
		if (!PlayerPrefs.HasKey ("SoundControll")) {
			PlayerPrefs.SetInt("SoundControll",1);
		}
		if (PlayerPrefs.GetInt ("SoundControll") == 0) {
			AudioListener.volume = 0f;
		} else {
			AudioListener.volume = 1f;
		}

		if (!PlayerPrefs.HasKey ("playerCash")) {
			PlayerPrefs.SetInt ("playerCash", 0);
		}
		// GameManager.backToMain loads this scene without resetting Time.timeScale, which a pause
		// or failure menu may have left at 0.1.
		Time.timeScale = 1;
	}

	void Update()
	{
		// After 5 seconds the first press expires and the next one warns again.
		if (_isFirstExit == false)
		{
			_intervalExitTime += Time.deltaTime;
			if (_intervalExitTime > 5)
			{
				_isFirstExit = true;
				_intervalExitTime = 0;

			}
		}
	}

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

	public void openThisLink(string link) {
		Application.OpenURL (link);
	}

	public void gotoShop()
	{
		LorroFenAdManager.Instance.ShowBanner(48, "main");
		levelSelectionScene.SetActive(true);
		StartMenuScene.SetActive(false);
	}

	/// <summary>
	/// Stores an empty string under "playerName", replacing any saved name.
	/// </summary>
	public void getUserName()
	{
		string userName = string.Empty;
		PlayerPrefs.SetString("playerName",userName);
	}

	public void quitGame()
	{  	
	
		 if (_isFirstExit)
		{
			LorroFenAdManager.Instance.ShowToast("再按一次返回键离开游戏");
			_isFirstExit = false;
		}
		else
		{
			LorroFenAdManager.Instance.ShowExit();
			_isFirstExit = true;
			_intervalExitTime = 0;
		}
	}
}
