using UnityEngine;

public class FinishTrigger : MonoBehaviour {

	/// <summary>
	/// Length set in the inspector; each index matches a CheckpointTrigger id.
	/// </summary>
	public 	bool[]		checkpoint;
			Transform	guiController;

	// Use this for initialization
	void Start () {
		InitGO();
	}
	
	void InitGO () {
		try {
			guiController			= GameObject.Find("GUIController").transform;
		} catch {
			Debug.LogWarning("GameObject GUIController not found. This is NO GOOD !");
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "CarCollider") {
			if (AllCheckPointsChecked()) {
				guiController.gameObject.SendMessage("RaceOver");
			}
		}
	}

	/// <summary>
	/// True only when every flag is set; an empty array counts as all checked.
	/// </summary>
	bool AllCheckPointsChecked () {
		int			count				= 0;
		foreach (bool b in checkpoint) {
			if (b) {
				count++;
			}
		}

		return count == checkpoint.Length;
	}

	/// <summary>
	/// Checkpoints must be passed in order: an id counts only if the previous one is set; ids out
	/// of range are ignored.
	/// </summary>
	public void SetCheckPointState (int _id) {
		if (_id == 0) {
			checkpoint[_id]				= true;
		} else if (_id > 0 && _id < checkpoint.Length) {
			if (checkpoint[_id - 1]) {
				checkpoint[_id]			= true;
			} else {
				return;
			}
		}
	}
}
