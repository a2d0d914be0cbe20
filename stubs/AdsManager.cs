// Stand-in for the game's ad service (AdsManager, global namespace): it shows no ad and takes no
// payment; it only logs which ad was asked for. Nothing was paid, so adsDisable stays false; only a
// test's own call may set it.
using UnityEngine;

public enum Location { MainMenu, Garage, Preview, Pause, Quit, MoreGames }

public class AdsManager : MonoBehaviour {
	public static AdsManager Instance { get; internal set; }
	public bool adsDisable { get; internal set; }

	void Awake () {
		Instance = this;
	}

	public void ShowAds (Location location) {
		Debug.Log("ad asked: " + location);
	}
}
