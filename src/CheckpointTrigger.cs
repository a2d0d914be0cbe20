/*
 * Trigger volume that reports its id to the Finish object's FinishTrigger when an object tagged
 * CarCollider enters.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour {

	public	int		id					= 0;
			Transform finishT;
	
	// Use this for initialization
	void Start () {
		InitGO();
	}

	void InitGO () {
		try {
			finishT			= GameObject.Find("Finish").transform;
		} catch {
			Debug.LogWarning("GameObject Finish not found. This is NO GOOD !");
		}
	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "CarCollider") {
			// If the Finish lookup failed in Start, entries are ignored.
			if (finishT) {
				finishT.gameObject.GetComponent<FinishTrigger>().SetCheckPointState(id);
			}
		}
	}
}
