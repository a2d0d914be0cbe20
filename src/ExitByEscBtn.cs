/*
 * Loads the scene named levelName when Escape is pressed.
 */
using UnityEngine;

public class ExitByEscBtn : MonoBehaviour {

	public	string	levelName					= "ads";

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel(levelName);
		}
	}
}
