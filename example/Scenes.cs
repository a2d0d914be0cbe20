// Does Unity's part for the game's scripts on the engine stand-in: builds in code the objects of each
// scene that the scripts load (no scene files are written), with the components and inspector values
// a scene would hold, runs the frames, loads the scene a script asks for and hands the scripts the
// player's touches, keys, menu clicks and trigger contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// All state here is static, so only one scene exists at a time and each Load wipes the previous
/// one through Engine.Clear before building the next.
/// </summary>
public static class Scenes {
	/// <summary>
	/// Seconds per frame: Run, Tap, Key, Click and Hit all advance time in whole frames of this
	/// length.
	/// </summary>
	public const float Step = 0.1f;
	/// <summary>
	/// Every object made through Obj, in creation order, which is the list Shown walks; objects a
	/// caller creates with new GameObject are not listed and so never appear in Shown. It is
	/// cleared on each Load.
	/// </summary>
	static List<GameObject> built = new List<GameObject>();
	/// <summary>
	/// Layout slot of the next Label: each label sits at y = 20 + 50 * row and bumps it, so a
	/// scene's first label is at y 20 and its second at 70, and no two overlap. It is reset to 0
	/// per scene.
	/// </summary>
	static int row;

	/// <summary>
	/// Names the scripts and the console may load; level1 and level2 share one builder and differ
	/// only in the pickup script.
	/// </summary>
	static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action> {
		{ "menu",		Menu },
		{ "garage",		Garage },
		{ "preview",	Preview },
		{ "level1",		() => Race(true) },
		{ "level2",		() => Race(false) },
		{ "ads",		() => Add<AdsUnityStart>("Ads") },
	};

	/// <summary>
	/// Builds the scene without running a frame: the new scripts wait in Engine.pending with no
	/// Awake or Start yet, so a caller can still change inspector values before the first frame, as
	/// J10 does with timeToWin.
	/// </summary>
	public static void Load (string scene) {
		// The lookup comes first, so an unknown name throws and leaves the current scene in place.
		Action build = scenes.GetValueOrDefault(scene) ?? throw new ArgumentException("there is no scene " + scene);
		// Clear also resets timeSinceLevelLoad and requestedLevel, so the request that led here is
		// not loaded again by Run.
		Engine.Clear();
		built.Clear();
		row = 0;
		build();
	}

	/// <summary>Loads the scene and runs its first frame.</summary>
	public static void Start (string scene) {
		Load(scene);
		Run(Step);
	}

	/// <summary>Frames of Step seconds, loading each scene that a script asks for (with its first frame).</summary>
	public static void Run (float seconds) {
		// The frame count is seconds / Step rounded, never below one: Run(4.8f) gives 48 frames,
		// while Run(0) or a negative time still runs one.
		for (int i = Math.Max(1, (int)Math.Round(seconds / Step)); i > 0; i--) {
			Engine.Frame(Step);
			// Checked after each frame, so a scene change takes effect in the middle of a run and
			// the remaining frames play in the new scene.
			if (Application.requestedLevel != null) {
				Load(Application.requestedLevel);
				// A zero-length frame wakes and starts the new scene's scripts without moving
				// time, so its timeSinceLevelLoad is still 0.
				Engine.Frame(0);
			}
		}
	}

	/// <summary>A touch beginning at the centre of that touch button.</summary>
	public static void Tap (string name) {
		// GetComponent<GUIElement> also matches a GUIText, so any label can be tapped; Find has
		// already thrown if the name is not active.
		GUIElement element = Find(name).GetComponent<GUIElement>() ?? throw new ArgumentException(name + " is no touch button");
		Rect r = element.GetScreenRect();
		// The centre of the laid-out rect: for a label in row 0, (20, 20, 300, 40), the touch
		// lands at (170, 40). Engine.Frame clears Input afterwards, so the touch is seen for that
		// one frame only.
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(r.x + r.width / 2, r.y + r.height / 2) });
		Run(Step);
	}

	public static void Key (KeyCode key) {
		// As with a touch, the key counts as down during the next frame only.
		Input.keysDown.Add(key);
		Run(Step);
	}

	/// <summary>A menu UI button: that public method of GUIControllerGarage2.</summary>
	public static void Click (string method) {
		// Only the menu scene has a GUI object carrying GUIControllerGarage2; in any other scene
		// Find throws or gui is null.
		GUIControllerGarage2 gui = Find("GUI").GetComponent<GUIControllerGarage2>();
		(typeof(GUIControllerGarage2).GetMethod(method, Type.EmptyTypes) ?? throw new ArgumentException("no menu button " + method)).Invoke(gui, null);
		Run(Step);
	}

	/// <summary>The active car's colliders touch that trigger.</summary>
	public static void Hit (string name) {
		GameObject trigger = Find(name);
		Collider area = trigger.GetComponent<Collider>() ?? throw new ArgumentException(name + " is no trigger");
		// The first active object tagged Player: Race tags all three cars, so it is whichever car
		// the scene's scripts left active.
		GameObject car = GameObject.FindGameObjectWithTag("Player") ?? throw new ArgumentException("no car races here");
		// The car's own collider plus one from each child; a child without a Collider adds null,
		// which the Where below drops through Object's bool conversion. In a race this gives two
		// contacts, the car and its Body.
		List<Collider> colliders = new List<Collider> { car.GetComponent<Collider>() };
		foreach (Transform t in car.transform) {
			colliders.Add(t.GetComponent<Collider>());
		}
		foreach (Collider c in colliders.Where(c => c)) {
			// Rechecked before each contact: once the first message deactivates the trigger or
			// disables its collider, as a collected Gold object is in J9, the car's other collider
			// does not collect it again.
			if (trigger.activeInHierarchy && area.enabled) {
				trigger.SendMessage("OnTriggerEnter", c);
			}
		}
		Run(Step);
	}

	/// <summary>What the screen shows: the active, enabled texts.</summary>
	public static List<string> Shown () {
		List<string> shown = new List<string>();
		// Only objects this class built and that are active through all their parents.
		foreach (GameObject go in built.Where(g => g.activeInHierarchy)) {
			GUIText t = go.guiText;
			Text ui = go.GetComponent<Text>();
			// An enabled GUIText wins; otherwise a UI Text is read, so a disabled GUIText hides
			// its text unless the object also has a Text. Null and empty texts are left out.
			string text = t && t.enabled ? t.text : ui ? ui.text : null;
			if (!string.IsNullOrEmpty(text)) {
				shown.Add(go.name + ": " + text);
			}
		}
		return shown;
	}

	public static GameObject Find (string name) {
		return GameObject.Find(name) ?? throw new ArgumentException("nothing active is named " + name);
	}

	static GameObject Obj (string name, Transform parent = null, bool active = true) {
		GameObject go = new GameObject(name);
		built.Add(go);
		// The parent is set before SetActive so activeInHierarchy is judged against it; scripts on
		// an object built inactive, or under an inactive parent, are not woken until it becomes
		// active.
		go.transform.parent = parent;
		go.SetActive(active);
		return go;
	}

	static T Add<T> (string name, Transform parent = null, bool active = true) where T : Component, new() {
		return Obj(name, parent, active).AddComponent<T>();
	}

	static GUIText Label (string name, Transform parent = null, string text = "", bool active = true) {
		GUIText label = Add<GUIText>(name, parent, active);
		label.text = text;
		// Every label starts at font size 40, the value the press effect in J12 returns to.
		label.fontSize = 40;
		label.screenRect = new Rect(20, 20 + 50 * row++, 300, 40);
		return label;
	}

	static T Button<T> (string name, Transform parent = null, bool active = true) where T : Button1, new() {
		// The label shows the button's own name, so the text on screen is the name Tap takes.
		return Label(name, parent, name, active).gameObject.AddComponent<T>();
	}

	static CarList Cars (GUIControllerGarage gui, GUIControllerGarage2 gui2) {
		CarList list = Add<CarList>("CarList");
		list.guiController = gui;
		list.guiController2 = gui2;
		// Three cars, each inactive until a list script shows one: Car1 is unlocked and free, Car2
		// costs 1000 and Car3 2000 (i * 1000).
		for (int i = 0; i < 3; i++) {
			CarLocked car = Add<CarLocked>("Car" + (i + 1), list.transform, false);
			car.carLocked = i > 0;
			car.price = i * 1000;
		}
		return list;
	}

	static void Menu () {
		Add<AdsManager>("AdsManager");
		GameObject money = Obj("PlayerMoney");
		money.AddComponent<Text>();
		money.AddComponent<PlayerMoney>();
		GUIControllerGarage2 gui = Add<GUIControllerGarage2>("GUI");
		gui.gameObject.AddComponent<ExitByEscBtn>();
		gui.googlePlayLink = "market://details?id=com.example.racing";
		gui.guiMain = Obj("MainPanel");
		gui.btnAdsOffGO = Obj("AdsOff", gui.guiMain.transform);
		// The garage panel starts hidden, and all its buttons with it through activeInHierarchy,
		// until BtnCar opens it.
		gui.guiGarage = Obj("GaragePanel", null, false);
		Transform garage = gui.guiGarage.transform;
		gui.selectBtn = Obj("Select", garage).transform;
		gui.padlockIcon = Obj("Padlock", garage).transform;
		gui.pricePanel = Obj("PricePanel", garage).transform;
		gui.priceLbl = Add<Text>("Price", gui.pricePanel).transform;
		gui.buyBtn = Obj("Buy", garage).transform;
		// The menu's car list reports to the second controller only; its guiController stays null.
		Cars(null, gui);
	}

	static void Garage () {
		GUIControllerGarage gui = Add<GUIControllerGarage>("GUI");
		// The garage scene uses the first controller, and the second stays null.
		CarList list = Cars(gui, null);
		Button<SelectCar>("Prev").action = SelectCar.Action.Prev;
		Button<SelectCar>("Next").action = SelectCar.Action.Next;
		SelectCar select = Button<SelectCar>("Select");
		select.action = SelectCar.Action.Select;
		gui.selectBtn = select.transform;
		gui.padlockIcon = Obj("Padlock").transform;
		gui.priceLbl = Label("Price").transform;
		BuyInGarage buy = Button<BuyInGarage>("Buy");
		buy.carList = list;
		gui.buyBtn = buy.transform;
		Label("PlayerMoney").gameObject.AddComponent<PlayerMoney>();
	}

	static void Preview () {
		// The scene each level number may lead to; the preview script chooses from these.
		Add<PreviewSceneController>("Preview").levels = new[] { "level1", "level2", "menu" };
		Label("LevelLabel");
		Label("LoadingLabel", null, "Loading ...");
	}

	/// <summary>A race level: pickups under Checkpoints2 (level1) or under PrizeMoney (level2).</summary>
	static void Race (bool checkpoints2) {
		PlayerMoney money = Label("PlayerMoney").gameObject.AddComponent<PlayerMoney>();
		Obj("StartPoint").transform.position = new Vector3(0, 0, 10);
		Add<AutoCam>("Camera");
		GameCarList cars = Add<GameCarList>("Cars");
		// Three cars, each tagged Player, with a kinematic Rigidbody, its own Collider and a child
		// Body collider tagged CarCollider.
		for (int i = 1; i <= 3; i++) {
			GameObject car = Obj("Car" + i, cars.transform);
			car.tag = "Player";
			car.AddComponent<Rigidbody>().isKinematic = true;
			car.AddComponent<Collider>();
			Add<Collider>("Body" + i, car.transform).tag = "CarCollider";
		}

		GUIController gui = Add<GUIController>("GUIController");
		Add<Paused>("Paused").guiController = gui;
		gui.pedals = Label("Pedals", null, "[brake] [gas]").transform;
		gui.menuPause = Obj("MenuPause").transform;
		Button<Continue>("Continue", gui.menuPause);
		Button<LoadLevel>("Menu", gui.menuPause).levelName = "menu";
		gui.menuTimeIsOut = Obj("MenuTimeIsOut", null, false).transform;
		Button<LoadLevel>("TimeOutMenu", gui.menuTimeIsOut).levelName = "menu";
		Timer timer = Label("Timer").gameObject.AddComponent<Timer>();
		timer.timeToWin = 60;
		timer.guiController = gui;
		gui.timerT = timer.transform;
		Countdown countdown = Label("Countdown").gameObject.AddComponent<Countdown>();
		countdown.timer = timer;
		gui.countdown = countdown.transform;
		gui.missionStatus = Label("MissionStatus").transform;
		gui.buttonFinishT = Button<ButtonFinish>("ButtonFinish").transform;
		gui.labelYouWinT = Label("YouWin", null, "YOU WIN !", false).transform;
		gui.moneyT = money.transform;

		FinishTrigger finish = Add<FinishTrigger>("Finish");
		// One flag per checkpoint, matching the ids 0 to 2 of the CheckpointTrigger objects made
		// below.
		finish.checkpoint = new bool[3];
		finish.gameObject.AddComponent<Collider>();
		Transform pickups = Obj("Pickups").transform;
		Transform[] packs = new Transform[3];
		for (int i = 0; i < 3; i++) {
			CheckpointTrigger checkpoint = Add<CheckpointTrigger>("Checkpoint" + i);
			checkpoint.id = i;
			checkpoint.gameObject.AddComponent<Collider>();
			// Gold0 to Gold2 under Pickups each carry a collider, a renderer and a CheckCube, so
			// Hit can send them contacts.
			packs[i] = Add<Collider>("Gold" + i, pickups).transform;
			packs[i].gameObject.AddComponent<MeshRenderer>();
			packs[i].gameObject.AddComponent<CheckCube>();
		}
		if (checkpoints2) {
			Checkpoints2 prizes = pickups.gameObject.AddComponent<Checkpoints2>();
			prizes.money = money;
			prizes.gui = gui;
			prizes.prizeMoneyGUI = Label("Prize");
			// The prize label starts disabled, so Shown leaves it out until a pickup enables it.
			prizes.prizeMoneyGUI.enabled = false;
		} else {
			PrizeMoney prizes = pickups.gameObject.AddComponent<PrizeMoney>();
			prizes.prizeAmount = 50;
			prizes.money = money;
			prizes.pack = packs;
		}
	}
}
