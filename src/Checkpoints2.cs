/*
 * Two-lap pickup course whose children are the checkpoints. Each GoldFind message awards the next
 * entry of prizeMoney, shows it as "+amount" for five seconds, and advances currentCheckpointNum.
 * After the last checkpoint of the first lap, all checkpoints are reactivated 2.5 seconds later.
 * After the second lap, the win label appears and the game pauses 5 seconds later.
 */
using UnityEngine;

public class Checkpoints2 : MonoBehaviour {

	Transform[] checkpoints;
	int checkpointsCount;
	int currentCheckpointNum;
	Transform pausedT;

	public PlayerMoney money;
	public GUIController gui;

	int[] prizeMoney = {
		100,
		200,
		250,
		500,
		750,
		900,
		1000,
		1250,
		1500,
		1750,
		2000,
		2250,
		2500,
		2750,
		3000,
		3250,
		3500,
		3750,
		4000,
		4250,
		4500,
		4750,
		5000,
		5250,
		5500,
		5750,
		6000,
		10000
	};

	public GUIText prizeMoneyGUI;

	void Awake () {
		InitGO();
	}

	void InitGO () {
		try {
			pausedT = GameObject.Find("Paused").transform;
		} catch {
			Debug.LogWarning("GameObject Paused not found. This is NO GOOD !");
		}
	}

	// Use this for initialization
	void Start () {
		checkpoints		= new Transform[transform.childCount];
		int				index				= 0;
		foreach (Transform t in transform) {
			checkpoints[index++]			= t;
		}
		checkpointsCount					= index;
	}

	public void GoldFind () {
		// The prize index runs across both laps; with 4 checkpoints, the first pickup of the
		// second lap pays prizeMoney[4], which is 750.
		money.AddMoney(prizeMoney[currentCheckpointNum], false);
		// The post-increment displays the current prize and then moves on to the next one.
		prizeMoneyGUI.text					= "+" + prizeMoney[currentCheckpointNum++];
		prizeMoneyGUI.enabled				= true;
		Invoke("DisablePrizeMoneyGUI", 5.0f);

		if (currentCheckpointNum == checkpointsCount) {
			Invoke("SecondLap", 2.5f);
		} else if (currentCheckpointNum == checkpointsCount * 2) {			// second lap complete
			gui.ShowWinLabels();
			Invoke("Paused", 5.0f);
		}
	}

	void Paused () {
		if (pausedT) {
			pausedT.gameObject.GetComponent<Paused>().SetPause();
		}
	}

	void DisablePrizeMoneyGUI () {
		prizeMoneyGUI.enabled				= false;
	}

	void SecondLap () {
		foreach (Transform t in checkpoints) {
			t.gameObject.SetActive(true);
		}
	}
}
