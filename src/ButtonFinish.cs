/*
 * End-of-race button, hidden on Awake until SetState shows it as Next Level or Restart Level. Any
 * click loads the preview scene. For Restart, it also calls SetPause on the Paused object one
 * second later.
 */
using UnityEngine;

public class ButtonFinish : Button1 {

		Transform	pausedT;
		
	void Awake () {
		guiText.enabled		= false;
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
		Application.LoadLevel("preview");
	}

	// show button and set between Next Level or Restart Level
	public void SetState (State state) {
		guiText.enabled		= true;
		if (state == State.Next) {
			guiText.text	= "Next Level";
		}
		if (state == State.Restart) {
			guiText.text	= "Restart Level";
			Invoke("ShowPause", 1.0f);
		}
	}

	void ShowPause () {
		if (pausedT) {
			pausedT.gameObject.GetComponent<Paused>().SetPause();
		}
	}

	public enum State {
		Next,
		Restart
	}
}
