/*
 * Pause-menu button that calls SetPause on the component of the Paused object, found by name in
 * Awake; if that object is missing, it only logs a warning.
 */
using UnityEngine;

public class Continue : Button1 {

		Transform	pausedT;
		Paused		paused;

	void Awake () {
		InitGO();
	}

	void InitGO () {
		try {
			pausedT  = GameObject.Find("Paused").transform;
		} catch {
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
	}

	public override void ButtonClick () {
		if (pausedT) {
			pausedT.gameObject.GetComponent<Paused>().SetPause();
		}
	}
}
