/*
 * Main-menu button. On Start it also shows MainMenu ads, and each click shows MoreGames ads, both
 * only when AdsManager exists.
 */
using UnityEngine;

public class MoreApps : Button1 {

	public override void Start () {
		base.Start ();
		if (AdsManager.Instance) {
			AdsManager.Instance.ShowAds(Location.MainMenu);
		}
	}

	public override void ButtonClick () {
		if (AdsManager.Instance) {
			AdsManager.Instance.ShowAds(Location.MoreGames);
		}
	}
}
