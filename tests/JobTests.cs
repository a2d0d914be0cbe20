/*
 * Runs the game's jobs through the example's scenes: a test seeds saved prefs, starts a scene,
 * drives it with taps, clicks, keys, trigger hits and timed runs, and asserts on script fields,
 * saved prefs, the log and which objects are active. GameTest's constructor resets the static
 * engine before each test, so a test sees only the prefs it set. Prefs and static state do carry
 * across scene loads within one test, which lets several tests follow the player from one scene to
 * the next.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, each started the way the game starts it.</summary>
public class JobTests : GameTest {
	/// <summary>
	/// A full lap: the three checkpoints in id order, then the finish line.
	/// </summary>
	static readonly string[] lap = { "Checkpoint0", "Checkpoint1", "Checkpoint2", "Finish" };

	[Fact]
	public void J1_MainMenu () {
		Scenes.Start("menu");
		GUIControllerGarage2 gui = Get<GUIControllerGarage2>("GUI");
		Assert.True(Logged("ad asked: MainMenu"));
		Assert.True(gui.btnAdsOffGO.activeSelf);
		Scenes.Click("BtnCar");
		Assert.False(gui.guiMain.activeSelf);
		Assert.True(gui.guiGarage.activeSelf);
		Scenes.Click("BtnMoreGames");
		Assert.True(Logged("ad asked: MoreGames"));
		Scenes.Click("BtnRateApp");
		Assert.True(Logged("OpenURL " + gui.googlePlayLink));
		// Paused values are set first so the exit button can be seen restoring time scale 1 as it
		// asks for the ads scene.
		Time.timeScale = 0;
		AudioListener.pause = true;
		Scenes.Click("BtnExit");
		Assert.True(Logged("LoadLevel ads"));
		Assert.Equal(1, Time.timeScale);
		// Click's frame has already loaded the ads scene, so the menu is started again before the
		// play button is tried.
		Scenes.Start("menu");
		AudioListener.pause = true;
		Scenes.Click("BtnPlay");
		Assert.False(AudioListener.pause);
		// BtnPlay's request is loaded within Click's own frame, so the preview scene is already
		// there.
		Assert.True(Scenes.Find("Preview"));
	}

	[Fact]
	public void J2_GarageBrowsing () {
		Scenes.Start("menu");
		GUIControllerGarage2 gui = Get<GUIControllerGarage2>("GUI");
		Assert.True(Logged("ad asked: Garage"));
		Assert.Equal("Car1", ActiveCar("CarList"));
		// Car2 is locked and costs 1000, so the padlock, price and buy button show and the select
		// button hides.
		Scenes.Click("NextCar");
		Assert.Equal("Car2", ActiveCar("CarList"));
		Assert.True(gui.padlockIcon.gameObject.activeSelf && gui.pricePanel.gameObject.activeSelf && gui.buyBtn.gameObject.activeSelf);
		Assert.False(gui.selectBtn.gameObject.activeSelf);
		Assert.Equal("price : 1000", gui.priceLbl.GetComponent<Text>().text);
		// Two more steps wrap past Car3 back to Car1, and PrevCar from Car1 wraps round to Car3.
		Scenes.Click("NextCar");
		Scenes.Click("NextCar");
		Assert.Equal("Car1", ActiveCar("CarList"));
		Assert.False(gui.padlockIcon.gameObject.activeSelf || gui.pricePanel.gameObject.activeSelf || gui.buyBtn.gameObject.activeSelf);
		Assert.True(gui.selectBtn.gameObject.activeSelf);
		Scenes.Click("PrevCar");
		Assert.Equal("Car3", ActiveCar("CarList"));
	}

	[Fact]
	public void J3_BuyingACar () {
		// Saved with its verify hash, so the garage accepts the amount.
		SaveMoney(5000);
		Scenes.Start("garage");
		Scenes.Tap("Next");
		Assert.Equal("price : 1000", Text("Price"));
		// Buying Car2 at 1000: money goes from 5000 to 4000, the car list becomes "110" with Car2
		// unlocked, and each saved value gets a fresh Md5Sum beside it.
		Scenes.Tap("Buy");
		Assert.False(Scenes.Find("Car2").GetComponent<CarLocked>().carLocked);
		Assert.Equal("110", PlayerPrefs.GetString("carListStr"));
		Assert.Equal(Utilities.Md5Sum("110"), PlayerPrefs.GetString(Utilities.carListStrVerifyField));
		Assert.Equal(4000, PlayerPrefs.GetInt("money"));
		Assert.Equal(Utilities.Md5Sum("4000"), PlayerPrefs.GetString(Utilities.moneyVerifyField));
		Assert.Equal("money : 4000", Text("PlayerMoney"));
		Assert.True(Scenes.Find("Select"));
		Assert.Null(GameObject.Find("Buy"));
	}

	[Fact]
	public void J4_ChoosingACar () {
		// "110" unlocks Car2, so it can be selected.
		SaveCarList("110");
		Scenes.Start("menu");
		GUIControllerGarage2 gui = Get<GUIControllerGarage2>("GUI");
		Scenes.Click("BtnCar");
		Scenes.Click("NextCar");
		Scenes.Click("SelectCar");
		Assert.Equal(1, PlayerPrefs.GetInt("playerCar"));
		Assert.True(gui.guiMain.activeSelf);
		Assert.False(gui.guiGarage.activeSelf);
		// The garage reads the saved choice and shows Car2 first; going back and selecting Car1
		// saves index 0 and asks for the menu.
		Scenes.Start("garage");
		Assert.Equal("Car2", ActiveCar("CarList"));
		Scenes.Tap("Prev");
		Scenes.Tap("Select");
		Assert.Equal(0, PlayerPrefs.GetInt("playerCar"));
		Assert.True(Logged("LoadLevel menu"));
	}

	[Fact]
	public void J4_ChosenCarRacesAndTheSavedGameStays () {
		SaveCarList("110");
		SaveMoney(700);
		Scenes.Start("garage");
		Scenes.Tap("Next");
		Scenes.Tap("Select");
		// Straight from the garage into a race: the chosen car and the saved money survive the
		// scene load.
		Scenes.Start("level1");
		GameObject car = Scenes.Find("Car2");
		Assert.Equal("Car2", ActiveCar("Cars"));
		// The chosen car is moved to StartPoint, (0, 0, 10), and the camera follows it.
		Assert.Equal(Scenes.Find("StartPoint").transform.position, car.transform.position);
		Assert.Same(car.transform, Get<AutoCam>("Camera").Target);
		Assert.Equal(700, Get<PlayerMoney>("PlayerMoney").GetMoney());
	}

	[Fact]
	public void J5_SavedProgressLoads () {
		SaveMoney(10000);
		SaveCarList("101");
		// A saved car index needs its own verify hash, like money and the car list.
		PlayerPrefs.SetInt("playerCar", 2);
		PlayerPrefs.SetString(Utilities.playerCarVerifyField, Utilities.Md5Sum("2"));
		Scenes.Start("menu");
		// The menu shows the bare amount, without the "money : " prefix of the garage label.
		Assert.Equal("10000", Scenes.Find("PlayerMoney").GetComponent<Text>().text);
		Assert.Equal("Car3", ActiveCar("CarList"));
		Assert.False(Scenes.Find("Car3").GetComponent<CarLocked>().carLocked);
		// Added after the scene's first frame, so one more frame is run to wake it.
		new GameObject("test").AddComponent<test>();
		Scenes.Run(Scenes.Step);
		Assert.True(Logged(Utilities.Md5Sum("10000")));
	}

	[Fact]
	public void J6_LevelPreview () {
		Scenes.Start("menu");
		// Level 1 done: the preview shows LEVEL 2 and leads to level2.
		PlayerPrefs.SetInt("playerLevel", 1);
		Scenes.Start("preview");
		Assert.Equal("LEVEL 2", Text("LevelLabel"));
		Assert.True(Logged("ad asked: Preview"));
		// At 4.8 s the preview is still up; the next 0.2 s reach 5 s and load level2, whose
		// pickups use PrizeMoney.
		Scenes.Run(4.8f);
		Assert.True(Scenes.Find("Preview"));
		Scenes.Run(0.2f);
		Assert.True(Logged("LoadLevel level2"));
		Assert.True(Scenes.Find("Pickups").GetComponent<PrizeMoney>());
		// With playerLevel 3 the preview loads the menu instead.
		PlayerPrefs.SetInt("playerLevel", 3);
		Scenes.Start("preview");
		Scenes.Run(5);
		Assert.True(Logged("LoadLevel menu"));
	}

	[Fact]
	public void J7_RaceStart () {
		Scenes.Start("level1");
		GameObject car = Scenes.Find("Car1");
		Assert.Equal("Car1", ActiveCar("Cars"));
		Assert.Same(car.transform, Get<AutoCam>("Camera").Target);
		// After the first frame the countdown reads 4, and each second takes one off.
		Assert.Equal("4", Text("Countdown"));
		Scenes.Run(1);
		Assert.Equal("3", Text("Countdown"));
		// The car stays kinematic until the countdown says GO.
		Assert.True(car.rigidbody.isKinematic);
		Scenes.Run(2.5f);
		Assert.Equal("GO !!!", Text("Countdown"));
		Assert.False(car.rigidbody.isKinematic);
		Scenes.Run(0.2f);
		Assert.StartsWith("Time: 59.", Text("Timer"));
		Scenes.Run(2);
		// The countdown object goes inactive within two more seconds.
		Assert.Null(GameObject.Find("Countdown"));
	}

	[Fact]
	public void J8_RaceTimer () {
		Scenes.Start("level1");
		GUIController gui = Get<GUIController>("GUIController");
		Timer timer = Get<Timer>("Timer");
		Assert.Equal("Time: 60.00", Text("Timer"));
		Scenes.Run(13.5f);
		// The range allows for the frame step; the label shows the same time with two decimals.
		Assert.InRange(timer.GetTime(), 49.5f, 50.5f);
		Assert.Equal("Time: " + timer.GetTime().ToString("0.00"), Text("Timer"));
		// 55 more seconds run the clock out: the time-out menu shows, the pedals hide, and time
		// and audio pause.
		Scenes.Run(55);
		Assert.Equal("Time is out ", Text("Timer"));
		Assert.True(gui.menuTimeIsOut.gameObject.activeSelf);
		Assert.False(gui.pedals.gameObject.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
	}

	[Fact]
	public void J9_Pickups () {
		Scenes.Start("level1");
		GameObject gold = Scenes.Find("Gold0");
		GUIText prize = Scenes.Find("Prize").guiText;
		Quaternion before = gold.transform.rotation;
		Scenes.Run(1);
		// An idle pickup keeps turning.
		Assert.NotEqual(before, gold.transform.rotation);
		// Both of the car's colliders reach Gold0, yet 100 is paid and saved once, shown as "+100"
		// on the Prize label, which hides again within 5 s.
		Scenes.Hit("Gold0");
		Assert.False(gold.activeSelf);
		Assert.False(gold.GetComponent<Collider>().enabled);
		Assert.Equal(100, Get<PlayerMoney>("PlayerMoney").GetMoney());
		Assert.Equal(100, PlayerPrefs.GetInt("money"));
		Assert.True(prize.enabled);
		Assert.Equal("+100", prize.text);
		Scenes.Run(5);
		Assert.False(prize.enabled);
	}

	[Fact]
	public void J10_FinishInTimeWinsAndOpensTheNextLevel () {
		Scenes.Start("level1");
		foreach (string trigger in lap) {
			Scenes.Hit(trigger);
		}
		Assert.True(Scenes.Find("YouWin"));
		Assert.True(Scenes.Find("ButtonFinish").guiText.enabled);
		Assert.Equal("Next Level", Text("ButtonFinish"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
		// The finish button leads to the preview, which now shows the level just unlocked.
		Scenes.Tap("ButtonFinish");
		Assert.True(Logged("LoadLevel preview"));
		Assert.Equal("LEVEL 2", Text("LevelLabel"));
	}

	[Fact]
	public void J10_FinishWithTheTimeUsedUpOffersRestartAndPauses () {
		// Load runs no frame, so timeToWin is changed before the scene's first frame; that one
		// Step of 0.1 s already exceeds 0.05.
		Scenes.Load("level1");
		Get<Timer>("Timer").timeToWin = 0.05f;
		Scenes.Run(Scenes.Step);
		foreach (string trigger in lap) {
			Scenes.Hit(trigger);
		}
		Assert.Equal("Restart Level", Text("ButtonFinish"));
		Assert.Null(GameObject.Find("YouWin"));
		Assert.False(PlayerPrefs.HasKey("playerLevel"));
		// Finishing late gives a restart and saves no level; within 1.3 s the game pauses with
		// Continue shown.
		Scenes.Run(1.3f);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Scenes.Find("Continue"));
	}

	[Fact]
	public void J11_Pause () {
		// The menu scene's AdsManager sets the static Instance, which outlives the load of level1;
		// the pause ad below is logged through it.
		Scenes.Start("menu");
		Scenes.Start("level1");
		GameObject pedals = Scenes.Find("Pedals");
		Scenes.Key(KeyCode.Escape);
		// Escape does not pause within its own frame; the pause shows by 0.3 s later.
		Assert.Equal(1, Time.timeScale);
		Scenes.Run(0.3f);
		Assert.True(Logged("ad asked: Pause"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(Scenes.Find("Continue") && Scenes.Find("Menu"));
		Assert.False(pedals.activeSelf);
		// A second Escape resumes at once, hiding the pause menu and bringing the pedals back.
		Scenes.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Null(GameObject.Find("Continue"));
		Assert.True(pedals.activeSelf);
		Scenes.Key(KeyCode.Escape);
		Scenes.Run(0.3f);
		Scenes.Tap("Continue");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("Menu"));
	}

	[Fact]
	public void J12_TouchButtonPressEffect () {
		Scenes.Start("garage");
		GUIText next = Scenes.Find("Next").guiText;
		Scenes.Tap("Next");
		Assert.Equal("Car2", ActiveCar("CarList"));
		// A tapped button shrinks by 2 points and turns red, then returns to 40 and black within
		// 0.5 s.
		Assert.Equal(38, next.fontSize);
		Assert.Equal(new Color(255, 0, 0), next.color);
		Scenes.Run(0.5f);
		Assert.Equal(40, next.fontSize);
		Assert.Equal(Color.black, next.color);
	}

	[Fact]
	public void J12_ButtonsThatLoadOpenAskAndShow () {
		Scenes.Start("menu");
		// Cleared so the lines checked below come from the objects added after the menu's first
		// frame.
		Debug.log.Clear();
		// Make's objects are not in Scenes.built, so Shown omits them; they stay until the next
		// Load, and one frame wakes them.
		Make<MoreApps>("More");
		Make<GoGooglePlay>("Link").googlePlayLink = "market://details?id=x";
		ButtonHide hide = Make<ButtonHide>("Hide");
		Scenes.Run(Scenes.Step);
		Assert.True(Logged("ad asked: MainMenu"));
		Assert.False(hide.guiText.enabled);
		Scenes.Tap("More");
		Assert.True(Logged("ad asked: MoreGames"));
		Assert.True(Logged("OpenURL market://details?id=x"));
		Scenes.Run(1);
		Assert.True(hide.guiText.enabled);
		// Escape on the menu asks for the ads scene, which Key's frame loads; the LoadLevel button
		// below is made in that scene.
		Scenes.Key(KeyCode.Escape);
		Assert.True(Logged("LoadLevel ads"));
		Assert.True(Logged("ad asked: Quit"));
		Make<LoadLevel>("Load").levelName = "level2";
		// With time scale 0 the frames still run with deltaTime 0; the tap restores time and audio
		// and loads level2, whose Cars object then exists.
		Time.timeScale = 0;
		AudioListener.pause = true;
		Scenes.Run(Scenes.Step);
		Scenes.Tap("Load");
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.True(Scenes.Find("Cars"));
		// LevelLoader needs no tap: one frame is enough for it to load the preview.
		new GameObject("Loader").AddComponent<LevelLoader>().levelName = "preview";
		Scenes.Run(Scenes.Step);
		Assert.True(Scenes.Find("Preview"));
	}

	[Fact]
	public void J13_ScreenScaling () {
		// Twice the default 800x480 screen, so the font size of 20 doubles to 40.
		Screen.width = 1920;
		Screen.height = 960;
		GUITextResize resize = Make<GUITextResize>("Resize");
		resize.guiText.fontSize = 20;
		GameObject logo = new GameObject("Logo");
		logo.AddComponent<GUITexture>().texture = new Texture2D(200, 100) { name = "logo" };
		logo.AddComponent<GUIAspectRatioScale>().sizePercent = 20;
		// Blank has no GUITexture, unlike Logo with its 200x100 texture, and its x scale comes out
		// at half of Logo's.
		GameObject blank = new GameObject("Blank");
		blank.AddComponent<GUIAspectRatioScale>().sizePercent = 20;
		Scenes.Run(Scenes.Step);
		Assert.Equal(40, resize.guiText.fontSize);
		Assert.Equal(0.2f, logo.transform.localScale.x, 4);
		Assert.Equal(0.2f, logo.transform.localScale.y, 4);
		Assert.Equal(0.1f, blank.transform.localScale.x, 4);
		Assert.Equal(0.2f, blank.transform.localScale.y, 4);
	}

	[Fact]
	public void J14_MissionHud () {
		Scenes.Start("level1");
		GUIController gui = Get<GUIController>("GUIController");
		// Prefix, count and suffix make the status line; empty parts give an empty line and the
		// one-argument form shows as given.
		gui.SetMissionString("Gold", "found");
		Assert.Equal("Gold 0 found", Text("MissionStatus"));
		gui.UpdateMissionStatus("2");
		Assert.Equal("Gold 2 found", Text("MissionStatus"));
		gui.SetMissionString("", "");
		Assert.Equal("", Text("MissionStatus"));
		gui.SetMissionString("Go!");
		Assert.Equal("Go!", Text("MissionStatus"));
		gui.countdown.gameObject.SetActive(false);
		gui.StartCountdown();
		Assert.True(gui.countdown.gameObject.activeSelf);
		Scenes.Run(5);
		// After MissionComplete the timer stops and YouWin shows; within 4 more seconds YouWin,
		// Timer and MissionStatus are all inactive.
		gui.MissionComplete();
		Scenes.Run(Scenes.Step);
		string timeLeft = Text("Timer");
		Scenes.Run(1);
		Assert.Equal(timeLeft, Text("Timer"));
		Assert.True(Scenes.Find("YouWin"));
		Scenes.Run(4);
		Assert.Null(GameObject.Find("YouWin"));
		Assert.Null(GameObject.Find("Timer"));
		Assert.Null(GameObject.Find("MissionStatus"));
	}
}
