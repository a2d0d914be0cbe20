/*
 * Race-scene HUD hub holding the pedals, the pause and time-out menus, the countdown, timer,
 * mission status text, finish button and win label. FinishTrigger sends RaceOver by message, and
 * it uses the Timer's remaining time to decide the outcome. With time left, it completes the
 * mission, increments the saved playerLevel and offers Next Level; otherwise it offers Restart
 * Level. The pause and time-out screens freeze play by setting Time.timeScale to 0 and pausing the
 * AudioListener, and their counterparts undo both.
 */
using UnityEngine;

public class GUIController : MonoBehaviour {

	public	Transform	pedals;
	public	Transform	menuPause;
	public	Transform	menuTimeIsOut;
	public	Transform	countdown;
	public	Transform	timerT;
	public	Transform	missionStatus;
	public	Transform	buttonFinishT;
	public	Transform	brief;
	public	GUIText		briefText;
	public	GUITexture	briefPic;
	public	Transform	labelYouWinT;
	public	Transform	moneyT;
	string				prefaceStr	= null;
	string				epilogueStr	= null;

			float		delayBetweenMissions		= 10.0f;

	void RaceOver () {
		Timer			timer			= timerT.gameObject.GetComponent<Timer>();
		ButtonFinish	buttonFinish	= buttonFinishT.gameObject.GetComponent<ButtonFinish>();
		// Any remaining time above zero counts as success; zero or less means restart.
		if (timer.GetTime() > 0) {
			MissionComplete();
			// A missing playerLevel key reads as 0, so the first success stores 1.
			PlayerPrefs.SetInt("playerLevel", PlayerPrefs.GetInt("playerLevel") + 1);
			buttonFinish.SetState(ButtonFinish.State.Next);
		} else {
			buttonFinish.SetState(ButtonFinish.State.Restart);
		}
	}

	public void SetTimer (float outTime) {
		timerT.gameObject.SetActive(true);
		Timer	timer	= timerT.gameObject.GetComponent<Timer>();
		timer.InitRaceTime(outTime);
	}
	
	public void MissionComplete () {
		Timer	timer	= timerT.gameObject.GetComponent<Timer>();
		if (timer.GetTime() > 0) {
			timer.SaveTime();
		}
		
		ShowWinLabels();
		// Invoke runs on scaled time, so this delay waits while timeScale is 0.
		Invoke("HideWinLabels", 5.0f);
	}

	public void ShowWinLabels () {
		labelYouWinT.gameObject.SetActive(true);
	}

	public void HideWinLabels () {
		labelYouWinT.gameObject.SetActive(false);
		timerT.gameObject.SetActive(false);
		missionStatus.gameObject.SetActive(false);
	}

	public void Unpaused() {
		AudioListener.pause		= false;
		Time.timeScale			= 1.0f;
		// Only the children of menuPause are toggled, not menuPause itself.
		foreach (Transform t in menuPause) {
			t.gameObject.SetActive(false);
		}
		pedals.gameObject.SetActive(true);
	}

	public void Paused () {
		AudioListener.pause		= true;
		Time.timeScale			= 0.0f;
		foreach (Transform t in menuPause) {
			t.gameObject.SetActive(true);
		}
		pedals.gameObject.SetActive(false);
	}

	public void SetMissionString (string preface, string epilogue) {
		prefaceStr	= preface;
		epilogueStr	= epilogue;
		// With both parts empty, the status is cleared; otherwise it starts with 0 between preface
		// and epilogue, as in "Collect 0 coins".
		if (prefaceStr.Equals(string.Empty) && epilogueStr.Equals(string.Empty)) {
			missionStatus.gameObject.guiText.text	= string.Empty;
		} else {
			missionStatus.gameObject.guiText.text	= prefaceStr + " 0 " + epilogueStr;
		}
	}

	public void SetMissionString (string message) {
		missionStatus.gameObject.guiText.text	= message;
	}

	public void HideBrief (bool accept) {
	}

	void AudioListenerUnpause () {
		AudioListener.pause	= false;
	}

	public void ShowStartMissionButton () {
	}

	void ShowStartMissionBtn () {
	}

	public void UpdateMissionStatus (string value) {
		// Uses the preface and epilogue stored by the two-argument SetMissionString; if that was
		// never called, both are null and concatenate as empty text.
		missionStatus.gameObject.guiText.text	= prefaceStr + " " + value + " " + epilogueStr;
	}

	public void StartCountdown () {
		countdown.gameObject.SetActive(true);
	}

	public void ShowMissionTimeIsOut () {
		AudioListener.pause					= true;
		Time.timeScale						= 0.0f;
		pedals.gameObject.SetActive(false);
		menuTimeIsOut.gameObject.SetActive(true);
	}

	public void HideMissionTimeIsOut () {
		AudioListener.pause					= false;
		Time.timeScale						= 1.0f;
		pedals.gameObject.SetActive(true);
		menuTimeIsOut.gameObject.SetActive(false);
	}
}
