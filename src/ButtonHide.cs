/*
 * Hides the attached GUIText on Awake and shows it again hideTime seconds after Start.
 */
using UnityEngine;

public class ButtonHide : MonoBehaviour {

	public	float	hideTime			= 1.0f;

	void Awake() {
		if (guiText) {
			guiText.enabled = false;
		}
	}

	void Start () {
		Invoke("UnhideButton", hideTime);
	}

	void UnhideButton () {
		if (guiText) {
			guiText.enabled = true;
		}
	}
}
