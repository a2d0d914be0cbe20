/*
 * Tests the game's rules and error paths by seeding PlayerPrefs, starting scenes and driving them
 * with taps, trigger hits and timed runs, then checking saved values, active objects, the time
 * scale and the Debug log. Each test sets its state first and only then starts or steps the scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The rules and error paths that the jobs rest on.</summary>
public class RuleTests : GameTest {

	[Fact]
	public void EditedSavesResetAndAShortUnlockStringFallsBackToTheFlags () {
		SaveMoney(100);
		// Writing money straight into PlayerPrefs after SaveMoney leaves it out of step with what
		// the helper stored, and the menu is expected to reset it to 0; carListStr is edited the
		// same way.
		PlayerPrefs.SetInt("money", 99999);
		SaveCarList("100");
		PlayerPrefs.SetString("carListStr", "111");
		PlayerPrefs.SetInt("playerCar", 2);
		// The verify field holds the hash of "1" while playerCar is 2, so the pair disagrees and
		// the menu is expected to fall back to car 0.
		PlayerPrefs.SetString(Utilities.playerCarVerifyField, Utilities.Md5Sum("1"));
		Scenes.Start("menu");
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
		Assert.Equal("100", PlayerPrefs.GetString("carListStr"));
		Assert.Equal(0, PlayerPrefs.GetInt("playerCar"));
		Assert.Equal("Car1", ActiveCar("CarList"));
		// After the reset, every sibling after Car1 under the same parent must be locked.
		Assert.True(Scenes.Find("Car1").transform.parent.Cast<Transform>().Skip(1).All(t => t.GetComponent<CarLocked>().carLocked));

		// A fresh run with a list shorter than three characters must come back as "100" as well.
		Engine.Reset();
		SaveCarList("11");
		Scenes.Start("menu");
		Assert.Equal("100", PlayerPrefs.GetString("carListStr"));
	}

	[Fact]
	public void BuyingWithTooLittleMoneyChangesNothing () {
		SaveMoney(500);
		Scenes.Start("garage");
		// Next selects Car2, and 500 is not enough to buy it, so its lock, the money, the list and
		// the Buy button all stay as they were.
		Scenes.Tap("Next");
		Scenes.Tap("Buy");
		Assert.True(Scenes.Find("Car2").GetComponent<CarLocked>().carLocked);
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
		Assert.Equal("100", PlayerPrefs.GetString("carListStr"));
		Assert.True(Scenes.Find("Buy"));
	}

	[Fact]
	public void MenuHidesAdsOffWhenAdsAreDisabled () {
		Scenes.Load("menu");
		// The flag is set after Load and before the first step, so the menu sees it when it first
		// runs.
		Get<AdsManager>("AdsManager").adsDisable = true;
		Scenes.Run(Scenes.Step);
		Assert.False(Get<GUIControllerGarage2>("GUI").btnAdsOffGO.activeSelf);
	}

	[Fact]
	public void EmptyLevelNamesAndLinksOnlyWarn () {
		Scenes.Start("menu");
		// With the link cleared, the rate button and the added components together must log the
		// warning twice, and nothing may open a URL or load a level.
		Get<GUIControllerGarage2>("GUI").googlePlayLink = "";
		Scenes.Click("BtnRateApp");
		Make<LoadLevel>("Load");
		Make<GoGooglePlay>("Link");
		Scenes.Run(Scenes.Step);
		Scenes.Tap("Load");
		Assert.Equal(2, Debug.log.Count(l => l == "warning: Google Play Link is not define"));
		Assert.True(Logged("warning: Level Scene not setup"));
		Assert.DoesNotContain(Debug.log, l => l.StartsWith("OpenURL") || l.StartsWith("LoadLevel"));
	}

	[Fact]
	public void PreviewAtTheLastEntryComesSoonAndWaitAdsHoldsOrLoads () {
		// Level index 2 shows as "LEVEL 3". As the last entry it shows the coming-soon text and
		// sets playerLevel back to 1.
		PlayerPrefs.SetInt("playerLevel", 2);
		Scenes.Start("preview");
		Assert.Equal("LEVEL 3", Text("LevelLabel"));
		Assert.Equal("Coming Soon ...", Text("LoadingLabel"));
		Assert.Equal(1, PlayerPrefs.GetInt("playerLevel"));
		PreviewSceneController preview = Get<PreviewSceneController>("Preview");
		// While ads are awaited, six seconds pass without loading the menu, and WaitAds(false)
		// requests it at once.
		preview.WaitAds(true);
		Scenes.Run(6);
		Assert.False(Logged("LoadLevel menu"));
		preview.WaitAds(false);
		Assert.Equal("menu", Application.requestedLevel);
	}

	[Fact]
	public void TouchesOutsideLaterOrWithinTheDelayDoNotClick () {
		Scenes.Start("garage");
		Rect next = Scenes.Find("Next").guiText.GetScreenRect();
		// The touch begins one pixel outside Next and only then moves inside, so neither phase
		// counts as a click.
		Input.touches.Add(new Touch { phase = TouchPhase.Began, position = new Vector2(next.x - 1, next.y + 1) });
		Scenes.Run(Scenes.Step);
		Input.touches.Add(new Touch { phase = TouchPhase.Moved, position = new Vector2(next.x + 1, next.y + 1) });
		Scenes.Run(Scenes.Step);
		Assert.Equal("Car1", ActiveCar("CarList"));
		// Two taps in a row move the list only from Car1 to Car2, because the second tap falls
		// within the delay.
		Scenes.Tap("Next");
		Scenes.Tap("Next");
		Assert.Equal("Car2", ActiveCar("CarList"));
	}

	[Fact]
	public void TimeOutIsReportedOnceAndTestModeCountsTheLevelTime () {
		Scenes.Start("level1");
		// Sixty-five seconds runs past the limit. After the message is hidden, the time scale
		// stays at 1 and the message stays hidden a second later.
		Scenes.Run(65);
		GUIController gui = Get<GUIController>("GUIController");
		gui.HideMissionTimeIsOut();
		Scenes.Run(1);
		Assert.Equal(1, Time.timeScale);
		Assert.False(gui.menuTimeIsOut.gameObject.activeSelf);

		Scenes.Load("level1");
		// In test mode, one second of play shows as "Time: 1.00".
		Get<Timer>("Timer").testMode = true;
		Scenes.Run(1);
		Assert.Equal("Time: 1.00", Text("Timer"));
	}

	[Fact]
	public void Checkpoints2PaysInTurnBringsPickupsBackAndWinsAfterTwoLaps () {
		Scenes.Start("level1");
		GameObject[] golds = { Scenes.Find("Gold0"), Scenes.Find("Gold1"), Scenes.Find("Gold2") };
		foreach (GameObject gold in golds) {
			Scenes.Hit(gold.name);
		}
		// One lap over the three golds pays 550 with no win. After 2.5 seconds the golds are back
		// with their colliders on, and a second lap brings the total to 2700 and the win.
		Assert.Equal(550, PlayerPrefs.GetInt("money"));
		Assert.Null(GameObject.Find("YouWin"));
		Scenes.Run(2.5f);
		Assert.All(golds, g => Assert.True(g.activeSelf && g.GetComponent<Collider>().enabled));
		foreach (GameObject gold in golds) {
			Scenes.Hit(gold.name);
		}
		Assert.Equal(2700, PlayerPrefs.GetInt("money"));
		Assert.True(Scenes.Find("YouWin"));
		Scenes.Run(5.3f);
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void PrizeMoneyPaysPerPackAndTakenPacksStayGone () {
		Scenes.Start("level2");
		Scenes.Hit("Gold1");
		// Each pack pays 50, and a pack already taken is missing when the level restarts.
		Assert.Equal(50, PlayerPrefs.GetInt("money"));
		Scenes.Start("level2");
		Assert.Null(GameObject.Find("Gold1"));
		Assert.True(Scenes.Find("Gold0"));
		Scenes.Hit("Gold0");
		Assert.Equal(100, PlayerPrefs.GetInt("money"));
		Assert.Equal("001", PlayerPrefs.GetString("moneyPack"));
	}

	[Fact]
	public void CheckPointsBringsItsPickupsBackWhenReEnabled () {
		GameObject parent = new GameObject("CheckPoints");
		parent.AddComponent<CheckPoints>();
		GameObject cube = new GameObject("Cube");
		cube.transform.parent = parent.transform;
		cube.AddComponent<Collider>();
		cube.AddComponent<CheckCube>();
		Collider car = new GameObject("Car").AddComponent<Collider>();
		car.tag = "Player";
		Scenes.Run(Scenes.Step);
		// The trigger is sent directly with a Player-tagged collider. The cube must hide without
		// logging, and toggling its parent off and on restores it with its collider enabled.
		cube.SendMessage("OnTriggerEnter", car);
		Assert.False(cube.activeSelf);
		Assert.Empty(Debug.log);
		parent.SetActive(false);
		parent.SetActive(true);
		Assert.True(cube.activeSelf && cube.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void CheckpointsCountOnlyInOrderAndTheFinishNeedsThemAll () {
		Scenes.Start("level1");
		FinishTrigger finish = Get<FinishTrigger>("Finish");
		// Checkpoint1 before Checkpoint0 and Checkpoint2 before Checkpoint1 do not count, and
		// SetCheckPointState(3) must leave the array unchanged. The incomplete set keeps the
		// finish button off and saves no level.
		Scenes.Hit("Checkpoint1");
		Scenes.Hit("Checkpoint0");
		Scenes.Hit("Checkpoint2");
		finish.SetCheckPointState(3);
		Assert.Equal(new[] { true, false, false }, finish.checkpoint);
		Scenes.Hit("Finish");
		Assert.False(Scenes.Find("ButtonFinish").guiText.enabled);
		Assert.False(PlayerPrefs.HasKey("playerLevel"));
	}
}
