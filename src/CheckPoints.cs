/*
 * Counts the children tagged Stuff on Awake. Each time it is enabled, it resets the found counter
 * and reactivates every child with its renderer. GoldFind messages from pickups increment that
 * counter.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour {

			int		goldCount;
			int		goldFinded;

	void Awake () {
		InitGO();
		foreach (Transform t in transform) {
			if (t.tag == "Stuff") {
				goldCount++;
			}
		}
	}

	void OnEnable () {
		goldFinded			= 0;
		foreach (Transform t in transform) {
			t.gameObject.SetActive(true);
			if (t.gameObject.GetComponent<MeshRenderer>()) {
				t.gameObject.GetComponent<MeshRenderer>().enabled	= true;
			}
		}
	}

	void InitGO () {
	}

	public void GoldFind () {
		goldFinded++;
	}

	void Complete () {
	}
}
