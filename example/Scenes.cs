// The example's scenes, in build order: each is built from the project's real classes with their
// public fields set, as a Unity scene file would set them. Art and sound are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder runs inside Engine's Load, which holds Awake back, so fields set after AddComponent
/// are in place when Load wakes the active roots. An object built inactive wakes only when it is
/// later shown.
/// </summary>
public static class Scenes
{
	static readonly string[] truckDescriptions = { "轻型卡车：速度快", "中型卡车：又快又稳", "重型卡车：载重最大" };

	/// <summary>
	/// Registration order is the build index: Splash is 0, which Host.Start opens, StartMenu 1,
	/// shop 2, AllScenes 3 and GamePlay 4. These are the indices the tests read from
	/// Application.loadedLevel.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Splash", Splash);
		Engine.Register("StartMenu", () => Menu(false));
		Engine.Register("shop", () => Menu(true));
		Engine.Register("AllScenes", () => Menu(false));
		Engine.Register("GamePlay", GamePlay);
	}

	/// <summary>
	/// The parent is set before SetActive so that activeInHierarchy is judged under it; activeSelf
	/// starts true, so SetActive(false) wakes nothing.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent)
			go.transform.SetParent(parent.transform);
		go.SetActive(active);
		return go;
	}

	static GameObject Btn(string name, GameObject parent, Action click, bool active = true)
	{
		var go = Obj(name, parent, active);
		// onClick holds one action, which this replaces; Engine.Press calls it only while the
		// button is active in the hierarchy and interactable.
		go.AddComponent<Button>().onClick = click;
		return go;
	}

	static Text Txt(string name, GameObject parent, string text = "", bool active = true)
	{
		var t = Obj(name, parent, active).AddComponent<Text>();
		t.text = text;
		return t;
	}

	static void Splash()
	{
		Obj("Splash").AddComponent<SplashManager>();
		Obj("TouchInput").AddComponent<CheckTouchinputShowAd>();
	}

	/// <summary>StartMenu, shop and AllScenes: one layout of four panels; shop opens on the vehicle shop.</summary>
	static void Menu(bool shop)
	{
		var music = Obj("Music");
		music.AddComponent<MusicManager>();
		// Only StartMenuScene or ShopScene starts active, as shop picks; the level selection and
		// loading panels start hidden, so their scripts wake when first shown.
		var start = Obj("StartMenuScene", null, !shop);
		var shopScene = Obj("ShopScene", null, shop);
		var levels = Obj("levelSelectionScene", null, false);
		var loading = Obj("loadingScene", null, false);

		var social = start.AddComponent<SocailManager>();
		social.StartMenuScene = start;
		social.ShopScene = shopScene;
		social.levelSelectionScene = levels;
		social.loadingScene = loading;
		Btn("Play", start, social.gotoShop);
		social.SoundOnBtn = Btn("SoundOn", start, social.SoundOn, false);
		social.SoundOffBtn = Btn("SoundOff", start, social.SoundOff);
		Btn("Quit", start, social.quitGame);
		Btn("MoreGames", start, () => social.openThisLink("https://example.com/more-games"));
		Btn("Name", start, social.getUserName);

		var prise = start.AddComponent<Prise>();
		// prisePrefab is the RateUs button itself, with CloseRateUs built as its child, so hiding
		// prisePrefab hides the close button too.
		prise.prisePrefab = Btn("RateUs", start, prise.OnOpenprisepanel);
		Btn("CloseRateUs", prise.prisePrefab, prise.Oncloseprise);
		var panel = Obj("RatePanel", start, false);
		prise.prisePanel = panel.transform;
		prise.star = new GameObject[5];
		// Each StarN button on the hidden RatePanel gets a hidden StarNOn child, kept in
		// prise.star. count is copied on each pass because a lambda reading i + 1 would see i
		// after the loop and pass 6, where Star3 should pass 3.
		for (int i = 0; i < 5; i++) {
			int count = i + 1;
			prise.star[i] = Obj("Star" + count + "On", Btn("Star" + count, panel, () => prise.OnStar(count)), false);
		}
		Btn("Submit", panel, prise.OnStarEnter);
		Btn("ClosePanel", panel, prise.OnCloseprisepanel);
		Btn("FiveStarReward", panel, prise.OnFinishFiveStar);

		var selection = shopScene.AddComponent<SelectionManager>();
		selection.ShopScene = shopScene;
		selection.levelSelectionScene = levels;
		selection.vehicles = new GameObject[3];
		selection.descriptions = new GameObject[3];
		// Only Truck1 and its description start shown; the Choose buttons pass the 0-based index,
		// so Choose2 passes 1.
		for (int i = 0; i < 3; i++) {
			int truck = i;
			selection.vehicles[i] = Obj("Truck" + (i + 1), shopScene, i == 0);
			Btn("Choose" + (i + 1), selection.vehicles[i], () => selection.vehiclesSelection(truck));
			selection.descriptions[i] = Txt("Description" + (i + 1), shopScene, truckDescriptions[i], i == 0).gameObject;
		}
		Btn("Left", shopScene, selection.moveLeft);
		Btn("Right", shopScene, selection.moveRight);
		Btn("ShopBack", shopScene, selection.backToMain);

		var locks = levels.AddComponent<LevelLockManager>();
		locks.loadingScene = loading;
		locks.levelSelectionScene = levels;
		locks.StartMenuScene = start;
		// buttons has nine slots, for levels 2 to 10. Level1 gets no Lock and no slot, so Level2
		// goes to slot 0 and Level10 to slot 8, while startLevel takes the 0-based level.
		locks.buttons = new GameObject[9];
		var stars = new GameObject[10][];
		for (int i = 0; i < 10; i++) {
			int level = i;
			var button = Btn("Level" + (i + 1), levels, () => locks.startLevel(level));
			if (i > 0) {
				Obj("Lock", button);
				locks.buttons[i - 1] = button;
			}
			stars[i] = Enumerable.Range(1, 3).Select(s => Obj("Level" + (level + 1) + "Star" + s, button, false)).ToArray();
		}
		locks.OnStarsLevelOne = stars[0];
		locks.OnStarsLevelTwo = stars[1];
		locks.OnStarsLevelThree = stars[2];
		locks.OnStarsLevelFour = stars[3];
		locks.OnStarsLevelFive = stars[4];
		locks.OnStarsLevelSix = stars[5];
		locks.OnStarsLevelSeven = stars[6];
		locks.OnStarsLevelEight = stars[7];
		locks.OnStarsLevelNine = stars[8];
		locks.OnStarsLevelTen = stars[9];
		Btn("LevelBack", levels, locks.backToMain);
		Btn("LevelShop", levels, locks.backToShop);

		var loader = loading.AddComponent<LoadingManager>();
		loader.Music = music;
		// LevelName is matched to a registered scene without regard to case; an unknown name logs
		// an error and gives index -1, which loads nothing.
		loader.LevelName = "GamePlay";
		loader.loadingText = Txt("LoadingText", loading, "加载中");
		loader.loadingSlider = Obj("LoadingSlider", loading).AddComponent<Slider>();
	}

	static void GamePlay()
	{
		var game = Obj("GameManager").AddComponent<GameManager>();
		game.backgroundMusic = Obj("BackgroundMusic");
		game.mAudioSource = game.backgroundMusic.AddComponent<AudioSource>();
		// The clips are bare named objects; the stub's AudioSource.Play prints play and the name,
		// which tests match as play bgMusic.
		game.bgMusic = new AudioClip { name = "bgMusic" };
		game.levelCompleteSound = new AudioClip { name = "levelComplete" };
		game.mCymeVo = Obj("CymeVoStudio").AddComponent<CymeVoStudio>();
		game.mCymeVo.levelObjectives = Enumerable.Range(1, 10).Select(n => "第" + n + "关：在时间用完之前把卡车开到终点").ToArray();
		game.mTimeManager = Obj("Timer").AddComponent<TimeManager>();
		game.mTimeManager.mGameManager = game;
		// The timer text sits on the Timer object, where the tests read it; 120 seconds show as
		// 02:00, and the star thresholds fall at 80 and 40 seconds left.
		game.mTimeManager.timerText = game.mTimeManager.gameObject.AddComponent<Text>();
		game.mTimeManager.levelTime = 120;
		// Pause and Settings are roots outside every menu, so hiding a menu does not hide them.
		Btn("Pause", null, game.pauseGame);
		Btn("Settings", null, game.Setting);

		game.objectiveMenu = Obj("ObjectiveMenu");
		game.objText = Txt("Objective", game.objectiveMenu);
		Btn("Ready", game.objectiveMenu, game.readForGame);
		Btn("Skip", game.objectiveMenu, game.hideObjective);
		game.pauseMenu = Obj("PauseMenu");
		Btn("Resume", game.pauseMenu, game.resumeGame);
		Btn("Restart", game.pauseMenu, () => game.restartGame(false));
		Btn("Home", game.pauseMenu, game.backToMain);
		game.levelFailedMenu = Obj("LevelFailedMenu");
		game.timesUp = Obj("TimesUpMenu");
		// Both menus get a Restart and a Home, so the names repeat; Engine.Find, which the host's
		// click uses, prefers an active object, so a click reaches the menu on show.
		foreach (var menu in new[] { game.levelFailedMenu, game.timesUp }) {
			Btn("Restart", menu, () => game.restartGame(true));
			Btn("Home", menu, game.backToMain);
		}
		game.levelCompleteMenu = Obj("LevelCompleteMenu");
		game.cashEarn = Txt("CashEarn", game.levelCompleteMenu);
		game.onStars = Enumerable.Range(1, 3).Select(s => Obj("Star" + s, game.levelCompleteMenu)).ToArray();
		Btn("NextLevel", game.levelCompleteMenu, game.nextLevel);
		Btn("Home", game.levelCompleteMenu, game.backToMain);

		// MusicOn shows while the music plays and turns it off; MusicOff turns it on again.
		var settings = game.SettingManu = Obj("SettingsMenu", null, false);
		game.MusicOnBtn = Btn("MusicOn", settings, game.SettingMusicOff);
		game.MusicOffBtn = Btn("MusicOff", settings, game.SettingMusicOn, false);
		game.SoundOnBtn = Btn("SoundOn", settings, game.SoundOn, false);
		game.SoundOffBtn = Btn("SoundOff", settings, game.SoundOff);
		Btn("Low", settings, game.LowQuality);
		Btn("Medium", settings, game.MediumQuality);
		Btn("High", settings, game.HighQuality);
		(game.Low = Obj("LowMark", settings)).AddComponent<Image>();
		(game.Medium = Obj("MediumMark", settings)).AddComponent<Image>();
		(game.High = Obj("HighMark", settings)).AddComponent<Image>();
		Btn("SettingsBack", settings, game.SettingBackBtn);

		var positions = game.mPlayerPosManager = Obj("PlayerPositionManager").AddComponent<PlayerPositionManager>();
		positions.mGameManager = game;
		positions.blockOut = Obj("BlockOut");
		var carCamera = Obj("CarCamera");
		var destinationCamera = Obj("DestinationCamera");
		positions.playerPositions = new GameObject[10];
		positions.levelItems = new GameObject[10];
		for (int i = 0; i < 10; i++) {
			positions.playerPositions[i] = Obj("Spawn" + (i + 1));
			// Spawn n is at x = 100 n, z = 50; Spawn1 is at (100, 0, 50), where the tests expect
			// the Trucks object.
			positions.playerPositions[i].transform.position = new Vector3(100 * (i + 1), 0, 50);
			positions.levelItems[i] = Obj("LevelItems" + (i + 1));
			var destination = Obj("Destination", positions.levelItems[i]).AddComponent<DestinationManager>();
			// The destinations look for the Player tag, which the trucks get below; the Opponent
			// keeps the default Untagged.
			destination.Tag = "Player";
			destination.carCamra = carCamera;
			destination.DestinationCamra = destinationCamera;
		}
		positions.playerHolder = Obj("PlayerHolder");
		// TruckSwitchManager's Awake, run after the build, shows only the truck at SELECTED_TRUCK,
		// so this array is filled before then.
		var trucks = Obj("Trucks", positions.playerHolder).AddComponent<TruckSwitchManager>();
		trucks.trucks = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			var truck = trucks.trucks[i] = Obj("Truck" + (i + 1), trucks.gameObject);
			truck.tag = "Player";
			truck.AddComponent<Rigidbody>();
			truck.AddComponent<Collider>();
			Obj("Suspension", truck).AddComponent<CymeVoeSuspension>().wheel = Obj("Wheel", truck);
		}

		// What other scenes' scripts would call: a fall off the road fails the level, an opponent can win.
		Obj("FailZone").AddComponent<SceneTrigger>().onEnter = game.levelFailed;
		Obj("OpponentGoal").AddComponent<SceneTrigger>().onEnter = game.oppnentWon;
		Obj("Opponent").AddComponent<Collider>();
	}
}

/// <summary>A trigger zone wired to a game call, as a scene's event would be.</summary>
public class SceneTrigger : MonoBehaviour
{
	public Action onEnter;

	/// <summary>
	/// onEnter runs for any collider that enters. It must be set before the first trigger, as the
	/// builder does.
	/// </summary>
	void OnTriggerEnter(Collider other) => onEnter();
}
