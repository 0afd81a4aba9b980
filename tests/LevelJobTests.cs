/*
 * Drives GamePlay's level logic through the example host's commands and checks it by what is
 * printed, what is shown, Time.timeScale, the stored prefs and the timer text. Each test starts
 * fresh at the splash through HostRun, and timings count in frames of 0.05 s, so wait 1 runs 20
 * frames and each click adds one more.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelJobTests : HostRun
{
	static string TextOf(string name) => Find(name).GetComponent<Text>().text;

	[Fact]
	public void LevelStartsOnItsObjectiveThenPlacesThePlayer()
	{
		ToMenu();
		Do("click Play", "click Level1", "wait 1");
		var said = Said();
		Assert.Contains("banner main", said);
		Assert.Contains("play bgMusic", said);
		Assert.Equal("第1关：在时间用完之前把卡车开到终点", TextOf("Objective"));
		// The open objective freezes scaled time and pauses the timer. Level 2's items are
		// destroyed rather than hidden, since Find returns only live objects.
		Assert.True(Shown("ObjectiveMenu") && Shown("BlockOut"));
		Assert.Equal(0f, Time.timeScale);
		Assert.True(TimeManager.isTimerPaused);
		Assert.True(Shown("LevelItems1"));
		Assert.Null(Find("LevelItems2"));
		Do("click Ready", "wait 0.1");
		Assert.True(Shown("BlockOut"));
		Do("wait 0.2");
		Assert.False(Shown("BlockOut") || Shown("ObjectiveMenu"));
		Assert.Equal(Find("Spawn1").transform.position, Find("Trucks").transform.position);
		Assert.False(Shown("Spawn2"));
	}

	[Fact]
	public void TimerCountsDownWhenUnpausedAndTimesUpAtZero()
	{
		ToMenu();
		Do("click Play", "click Level1", "wait 1", "wait 5");
		// Five seconds with the objective open leave the clock at 120, shown as 02:00.
		Assert.Equal("02:00", TextOf("Timer"));
		Do("click Skip", "wait 10.5");
		// After Skip the clock runs: about 10.5 s off 120 leave 109 and a fraction, floored to 109
		// and shown as 01:49.
		Assert.Equal("01:49", TextOf("Timer"));
		Assert.False(Shown("TimesUpMenu"));
		Do("wait 110");
		Assert.Equal("00:00", TextOf("Timer"));
		Assert.True(Shown("TimesUpMenu"));
		Assert.Equal(0.1f, Time.timeScale);
	}

	[Fact]
	public void PauseSlowsTimeAndStopsTheTimerUntilResume()
	{
		ToLevel();
		Do("click Pause");
		Assert.Contains("interstitial pause", Said());
		Assert.True(Shown("PauseMenu") && TimeManager.isTimerPaused);
		Assert.Equal(0.1f, Time.timeScale);
		var time = TextOf("Timer");
		// Scaled time still runs at 0.1 while the game is paused, yet the timer text holds,
		// because isTimerPaused stops the clock.
		Do("wait 20");
		Assert.Equal(time, TextOf("Timer"));
		Do("click Resume");
		Assert.False(Shown("PauseMenu") || TimeManager.isTimerPaused);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SettingsSwitchMusicAndQuality()
	{
		ToLevel();
		Do("click Settings", "click MusicOn");
		Assert.False(Shown("BackgroundMusic") || Shown("MusicOn"));
		Do("click MusicOff");
		Assert.True(Shown("BackgroundMusic") && Shown("MusicOn") && !Shown("MusicOff"));
		Do("click Low");
		Assert.Equal(QualityLevel.Fastest, QualitySettings.currentLevel);
		Assert.True(Shown("LowMark") && !Shown("HighMark"));
		Do("click Medium");
		Assert.Equal(QualityLevel.Fast, QualitySettings.currentLevel);
		Assert.Equal(Color.yellow, Find("MediumMark").GetComponent<Image>().color);
		Do("click High");
		Assert.Equal(QualityLevel.Simple, QualitySettings.currentLevel);
		Assert.True(Shown("HighMark") && !Shown("LowMark"));
		Do("click SettingsBack");
		Assert.False(Shown("SettingsMenu"));
	}

	[Fact]
	public void ArrivalSwitchesCameraPlaysSoundStopsTruckThenCompletes()
	{
		ToLevel();
		Do("trigger Destination Opponent");
		Assert.True(Shown("CarCamera"));
		Do("trigger Destination Truck1");
		Assert.True(Shown("DestinationCamera") && !Shown("CarCamera"));
		Assert.Contains("play levelComplete", Said());
		var truck = Find("Truck1").GetComponent<Rigidbody>();
		// The truck turns kinematic between 0.9 and 1.1 s after arrival, and the complete menu
		// shows some seconds later.
		Do("wait 0.9");
		Assert.False(truck.isKinematic);
		Do("wait 0.2");
		Assert.True(truck.isKinematic);
		Assert.False(Shown("LevelCompleteMenu"));
		Do("wait 2");
		Assert.True(Shown("LevelCompleteMenu"));
	}

	[Fact]
	public void CollisionCompletesAtOnceWithCashStarsAndUnlock()
	{
		ToMenu();
		PlayerPrefs.SetInt("playerCash", 500);
		ToLevel();
		Do("collide Destination Truck1");
		Assert.Contains("interstitial end", Said());
		Assert.True(Shown("LevelCompleteMenu"));
		// The 500 already saved plus 1000 earned give 1500, and a second collision adds nothing.
		// With the whole 120 s left, more than 80, three stars.
		Assert.Equal("获得的现金 1500", TextOf("CashEarn"));
		Assert.Equal(1500, PlayerPrefs.GetInt("playerCash"));
		Assert.True(Shown("Star1") && Shown("Star2") && Shown("Star3"));
		Assert.Equal(3, PlayerPrefs.GetInt("levelOneStars"));
		Assert.Equal(1, PlayerPrefs.GetInt("levelTwo"));
		Do("collide Destination Truck1");
		Assert.Equal(1500, PlayerPrefs.GetInt("playerCash"));
	}

	[Fact]
	public void LessTimeLeftEarnsFewerStarsAndTheClockStops()
	{
		ToLevel();
		// After about 50 s, some 70 of the 120 remain: not above 80, two thirds, but above 40, so
		// two stars. givingStars also stops the clock, so the text stays the same.
		Do("wait 50", "collide Destination Truck1");
		Assert.True(Shown("Star2") && !Shown("Star3"));
		Assert.Equal(2, PlayerPrefs.GetInt("levelOneStars"));
		var time = TextOf("Timer");
		Do("wait 5");
		Assert.Equal(time, TextOf("Timer"));
	}

	[Fact]
	public void NextLevelSavesCashAndLoadsTheNextLevel()
	{
		ToLevel();
		Do("collide Destination Truck1", "click NextLevel");
		Assert.Equal(1000, PlayerPrefs.GetInt("playerCash"));
		Assert.Equal(1, PlayerPositionManager.currentLevel);
		// NextLevel first opens AllScenes, index 3, on its loading panel. Within the 20 frames of
		// wait 1, the asynchronous load brings up GamePlay, index 4, at the second level.
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Shown("loadingScene") && !Shown("StartMenuScene"));
		Do("wait 1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal("第2关：在时间用完之前把卡车开到终点", TextOf("Objective"));
		Assert.True(Shown("LevelItems2"));
	}

	[Fact]
	public void RestartFromPauseAndAfterDeathWithOrWithoutVideo()
	{
		ToLevel();
		// Three rounds: a restart from pause, then after a fall with and without an ad video. A
		// different GameManager object each time shows that the level was rebuilt.
		foreach (var (cause, video) in new[] { ("click Pause", false), ("trigger FailZone Truck1", true), ("trigger FailZone Truck1", false) }) {
			LorroFenAdManager.Instance.hasVideo = video;
			Do(cause);
			var level = Find("GameManager");
			Said();
			Do("click Restart", "wait 1");
			Assert.Equal(video, Said().Contains("video failed"));
			Assert.Equal(4, Application.loadedLevel);
			Assert.NotSame(level, Find("GameManager"));
			Assert.True(Shown("ObjectiveMenu") && Shown("LevelItems1"));
			Do("click Ready");
		}
	}

	[Fact]
	public void HomeOpensTheStartMenu()
	{
		ToLevel();
		Do("click Pause", "click Home");
		Assert.Contains("interstitial home", Said());
		Assert.Equal(3, Application.loadedLevel);
		Assert.True(Shown("StartMenuScene") && !Shown("loadingScene"));
	}

	[Fact]
	public void OpponentWinSlowsTimeAndFailureOpensTheFailedMenu()
	{
		ToLevel();
		Do("trigger OpponentGoal Opponent");
		// An opponent's win slows time to 0.3; a later failure sets 0.1.
		Assert.Equal(0.3f, Time.timeScale);
		Do("trigger FailZone Truck1");
		Assert.True(Shown("LevelFailedMenu"));
		Assert.Equal(0.1f, Time.timeScale);
	}

	[Fact]
	public void OpponentWinAfterArrivalLeavesTimeAlone()
	{
		ToLevel();
		Do("collide Destination Truck1", "trigger OpponentGoal Opponent");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SuspensionSitsAboveItsWheel()
	{
		ToLevel();
		Find("Wheel").transform.localPosition = new Vector3(0, 0.5f, 0);
		Do("wait 0.05");
		// With the wheel at 0.5, one frame later the suspension sits 0.32 higher, at 0.82,
		// compared to three decimals.
		Assert.Equal(0.82f, Find("Suspension").transform.localPosition.y, 3);
	}
}
