/*
 * Kept across scene loads, it runs two timers each frame. Any touch resets a 30-second idle count;
 * reaching it calls ShowInterstitial with "noaction" and restarts the count. The back key must be
 * pressed twice within 5 seconds: the first press shows a toast and the second calls ShowExit.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CheckTouchinputShowAd : MonoBehaviour
{
	private const int CHECK_SHOW_AD_TIME = 30;
	private float _curCheckTime;
	private float _eventTime;

	private float _intervalExitTime;
	private bool _isFirstExit = true;
	private bool istrue;

	public static bool isShowLogo;

	// Use this for initialization
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		_curCheckTime = 0;
		_eventTime = 0;
	}

	// Update is called once per frame
	void Update()
	{
		ExitGames();
		if (Input.touchCount > 0)
		{
			_curCheckTime = 0;
		}

		_curCheckTime += Time.deltaTime;

		if (_curCheckTime >= CHECK_SHOW_AD_TIME)
		{
			LorroFenAdManager.Instance.ShowInterstitial("noaction");
			_curCheckTime = 0;
		}
	}

	public void ExitGames()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.Log("input esc");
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
		if (_isFirstExit == false)
		{
			// Unscaled time keeps this window running even when a menu has set Time.timeScale to 0
			// or 0.1.
			_intervalExitTime += Time.unscaledDeltaTime;
			if (_intervalExitTime > 5)
			{
				_isFirstExit = true;
				_intervalExitTime = 0;

			}
		}
	}
}
