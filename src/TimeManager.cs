using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level's clock: counts the level's time down while not paused, opens the times-up menu at zero
/// and rates the time left with stars when the level is complete.
/// </summary>
public class TimeManager : MonoBehaviour {

	public static bool isTimerPaused;
	public GameManager mGameManager;
	public Text timerText;
	public float levelTime;
	private float timeLeft;
	private bool isStopped;

	void Start () {
		timeLeft = levelTime;
		showTime ();
	}

	void Update () {
		if (isTimerPaused || isStopped)
			return;
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			isStopped = true;
			mGameManager.timesUpNow ();
		}
		showTime ();
	}

	void showTime()
	{
		timerText.text = ((int)timeLeft / 60).ToString ("00") + ":" + ((int)timeLeft % 60).ToString ("00");
	}

	/// <summary>
	/// More than two thirds of the time left earns 3 stars, more than a third 2, else 1, never more than
	/// GameManager's onStars; the clock stops, as the level is over.
	/// </summary>
	public int givingStars()
	{
		isStopped = true;
		int stars = timeLeft > levelTime * 2 / 3 ? 3 : timeLeft > levelTime / 3 ? 2 : 1;
		return System.Math.Min (stars, mGameManager.onStars.Length);
	}

	public void setPlayerCash()
	{
		PlayerPrefs.SetInt ("playerCash", GameManager.PLAYER_CASH);
	}
}
