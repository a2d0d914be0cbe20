/*
 * Finish line that sends RaceOver to the GUIController object when the car's collider enters, but
 * only if every checkpoint flag is set. Checkpoints must be passed in order, so only sequential
 * passes unlock the finish.
 */
using UnityEngine;

public class FinishTrigger : MonoBehaviour {

	public 	bool[]		checkpoint;
			Transform	guiControllerT;

	// Use this for initialization
	void Start () {
		InitGO();
	}
	
	void InitGO () {
		try {
			guiControllerT			= GameObject.Find("GUIController").transform;
		} catch {
			Debug.LogWarning("GameObject GUIController not found. This is NO GOOD !");
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "CarCollider") {
			if (AllCheckPointsChecked()) {
				guiControllerT.gameObject.SendMessage("RaceOver");
			}
		}
	}

	bool AllCheckPointsChecked () {
		int			count				= 0;
		foreach (bool b in checkpoint) {
			if (b) {
				count++;
			}
		}

		// An empty array counts as all checked.
		return count == checkpoint.Length;
	}

	public void SetCheckPointState (int id) {
		// Flag 0 is always accepted, and a higher id is set only when the previous flag is already
		// set; ids outside the array are ignored.
		if (id == 0) {
			checkpoint[id]				= true;
		} else if (id > 0 && id < checkpoint.Length) {
			if (checkpoint[id - 1]) {
				checkpoint[id]			= true;
			} else {
				return;
			}
		}
	}
}
