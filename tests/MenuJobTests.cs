/*
 * Drives the menu flow through script commands given to Do (wait, click, key, touch) and checks
 * what is shown, the loaded scene index, PlayerPrefs, audio volume and the log text from Said.
 * Most tests start with ToMenu, and several call ReloadStartMenu to show that state survives a
 * reload. Tests that preset PlayerPrefs do so before ToMenu, so the menu reads those values when
 * it loads.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuJobTests : HostRun
{
	[Fact]
	public void SplashOpensStartMenuAfterFourSeconds()
	{
		// Waiting 3.9 s and then 0.2 s puts the two checks on either side of the four-second
		// splash timer: the splash is still up at 3.9 s, and scene 1 is loaded at 4.1 s.
		Do("wait 3.9");
		Assert.True(Shown("Splash"));
		Do("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("StartMenuScene"));
	}

	[Fact]
	public void FirstLaunchSeedsPrefsAndVolumeFollowsThem()
	{
		ToMenu();
		// The default of -1 tells a missing key apart from a stored value, so these checks prove
		// that the first launch writes sound on (1) and zero cash.
		Assert.Equal(1, PlayerPrefs.GetInt("SoundControll", -1));
		Assert.Equal(0, PlayerPrefs.GetInt("playerCash", -1));
		Assert.Equal(1f, AudioListener.volume);
		PlayerPrefs.SetInt("SoundControll", 0);
		// The reload makes the menu read the stored 0 and mute on its own.
		ReloadStartMenu();
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void SoundButtonsSwapStoreAndSetVolume()
	{
		ToMenu();
		Do("click SoundOff");
		Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
		Assert.Equal((0, 0f), (PlayerPrefs.GetInt("SoundControll"), AudioListener.volume));
		Do("click SoundOn");
		Assert.True(Shown("SoundOff") && !Shown("SoundOn"));
		Assert.Equal((1, 1f), (PlayerPrefs.GetInt("SoundControll"), AudioListener.volume));
		// The Settings copy of the sound buttons inside a level must have the same effect on prefs
		// and volume as the menu copy.
		ToLevel();
		Do("click Settings", "click SoundOff");
		Assert.True(Shown("SoundOn") && !Shown("SoundOff"));
		Assert.Equal((0, 0f), (PlayerPrefs.GetInt("SoundControll"), AudioListener.volume));
		Do("click SoundOn");
		Assert.Equal((1, 1f), (PlayerPrefs.GetInt("SoundControll"), AudioListener.volume));
	}

	[Fact]
	public void LinkOpensAndPlayerNameIsStored()
	{
		ToMenu();
		Do("click MoreGames", "click Name");
		Assert.Contains("open https://example.com/more-games", Said());
		Assert.True(PlayerPrefs.HasKey("playerName"));
	}

	[Fact]
	public void QuitAndEscapeLeaveOnSecondPressWithinFiveSeconds()
	{
		ToMenu();
		// The Quit button and the Escape key must follow the same double-press rule.
		foreach (var press in new[] { "click Quit", "key escape" }) {
			Do(press);
			Assert.Contains("toast: 再按一次返回键离开游戏", Said());
			// The second press comes 4 s after the first, which is inside the five-second window,
			// so the exit dialog opens.
			Do("wait 4", press);
			Assert.Contains("exit dialog", Said());
			Do(press, "wait 5.5", press);
			var said = Said();
			// The dialog from the step before is absent, so Said returns only the log written
			// since its last call. Presses 5.5 s apart each show the toast, which gives two
			// matches.
			Assert.DoesNotContain("exit dialog", said);
			Assert.Equal(2, Regex.Matches(said, "再按一次").Count);
		}
	}

	[Fact]
	public void IdleAdAfterThirtySecondsWithoutTouch()
	{
		ToMenu();
		// The touch at 25 s and the Play click each restart the 30-second idle count, so 25 s
		// after the click there is still no ad, and 5.2 s more passes the limit.
		Do("wait 25", "touch", "wait 25", "click Play", "wait 25");
		Assert.DoesNotContain("interstitial noaction", Said());
		Do("wait 5.2");
		Assert.Contains("interstitial noaction", Said());
	}

	[Fact]
	public void RatingPanelLightsThePickAndOpensMarketForFourOrFive()
	{
		ToMenu();
		// Star5 and then Star2: the last pick wins and lights stars 1 and 2 only.
		Do("click RateUs", "click Star5", "click Star2");
		Assert.Equal(new[] { true, true, false, false, false }, Enumerable.Range(1, 5).Select(i => Shown("Star" + i + "On")));
		Do("click Submit");
		// A rating of 2 is below four, so no market opens, but the panel and the RateUs button
		// still hide.
		Assert.DoesNotContain("market", Said());
		Assert.False(Shown("RatePanel") || Shown("RateUs"));
		ReloadStartMenu();
		Do("click RateUs", "click Star4", "click Submit");
		Assert.Contains("market opened", Said());
		Assert.False(Shown("RatePanel") || Shown("RateUs"));
	}

	[Fact]
	public void CloseButtonsAndFiveStarRewardHideTheRateUsButton()
	{
		ToMenu();
		Do("click RateUs", "click ClosePanel");
		Assert.True(Shown("RateUs") && !Shown("RatePanel"));
		Do("click CloseRateUs");
		Assert.False(Shown("RateUs"));
		ReloadStartMenu();
		Do("click RateUs", "click FiveStarReward");
		// The FirstForStar flag persists, so the RateUs button stays hidden after the reload.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstForStar"));
		ReloadStartMenu();
		Assert.False(Shown("RateUs"));
	}

	[Fact]
	public void OneMusicThroughTheMenusAndNoneInTheLevel()
	{
		ToMenu();
		var music = Find("Music");
		ReloadStartMenu();
		// Assert.Same shows that the reload kept the first Music instance and made no second one.
		Assert.Same(music, Engine.Objects.Single(o => o.GetComponent<MusicManager>()));
		Do("click Play", "click Level1", "wait 1");
		Assert.DoesNotContain(Engine.Objects, o => o.GetComponent<MusicManager>());
	}

	[Fact]
	public void PlayOpensLevelSelectionWhichGoesBackOrToTheShop()
	{
		ToMenu();
		Do("click Play");
		Assert.True(Shown("levelSelectionScene") && !Shown("StartMenuScene"));
		Assert.Contains("banner main", Said());
		Do("click LevelBack");
		Assert.True(Shown("StartMenuScene") && !Shown("levelSelectionScene"));
		Do("click Play", "click LevelShop");
		Assert.Equal(2, Application.loadedLevel);
		Assert.True(Shown("ShopScene"));
	}

	[Fact]
	public void LevelsOpenByStoredKeyAndShowStoredStars()
	{
		// The levelTwo key unlocks Level2, and a levelOneStars value of 2 lights the first two
		// Level1 stars.
		PlayerPrefs.SetInt("levelTwo", 1);
		PlayerPrefs.SetInt("levelOneStars", 2);
		ToMenu();
		Do("click Play");
		Assert.True(Find("Level2").GetComponent<Button>().interactable);
		Assert.Equal("Level2Star1", Find("Level2").transform.GetChild(0).name);
		Assert.False(Find("Level3").GetComponent<Button>().interactable);
		Assert.Equal("Lock", Find("Level3").transform.GetChild(0).name);
		Assert.Equal(new[] { true, true, false }, Enumerable.Range(1, 3).Select(s => Shown("Level1Star" + s)));
		// A locked level ignores the click, so level selection stays shown.
		Do("click Level3");
		Assert.True(Shown("levelSelectionScene"));
	}

	[Fact]
	public void ShopCyclesChoosesAndTheChosenTruckDrives()
	{
		ToMenu();
		// Left from truck 1 wraps to truck 3, and two presses of Right then go 3→1→2.
		Do("click Play", "click LevelShop", "click Left");
		Assert.True(Shown("Truck3") && Shown("Description3") && !Shown("Truck1") && !Shown("Description1"));
		Do("click Right", "click Right");
		Assert.True(Shown("Truck2") && Shown("Description2") && !Shown("Truck1"));
		Do("click Choose2");
		// The selection is zero-based: Choose2 stores 1.
		Assert.Equal(1, TruckSwitchManager.SELECTED_TRUCK);
		Assert.True(Shown("levelSelectionScene") && !Shown("ShopScene"));
		Do("click Level1", "wait 1");
		Assert.True(Shown("Truck2") && !Shown("Truck1") && !Shown("Truck3"));
	}

	[Fact]
	public void ShopBackLoadsTheStartMenu()
	{
		ToMenu();
		Do("click Play", "click LevelShop", "click ShopBack");
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Shown("StartMenuScene"));
	}

	[Fact]
	public void LoadingScreenFollowsProgressThenLoadsTheLevel()
	{
		PlayerPrefs.SetInt("levelTwo", 1);
		ToMenu();
		Do("click Play", "click Level2");
		// currentLevel is zero-based as well: Level2 gives 1.
		Assert.Equal(1, PlayerPositionManager.currentLevel);
		float last = 0;
		bool almostReady = false;
		// Forty waits of 0.05 s cap the loop at 2 s, and it stops early once the loading scene is
		// gone.
		for (int frame = 0; frame < 40 && Shown("loadingScene"); frame++) {
			float value = Find("LoadingSlider").GetComponent<Slider>().value;
			Assert.True(value >= last);
			last = value;
			almostReady |= Find("LoadingText").GetComponent<Text>().text == "差不多准备好了";
			Do("wait 0.05");
		}
		Assert.True(almostReady && last >= 0.9f);
		// Level2 loads scene index 4.
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(Shown("LevelItems2"));
	}
}
