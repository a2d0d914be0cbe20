/*
 * Button that unfreezes time and audio, then loads the scene named levelName.
 */
using UnityEngine;

public class LoadLevel : Button1 {

	public string levelName;

	public override void ButtonClick () {
		// Both are reset first because timeScale and AudioListener.pause persist across scene
		// loads.
		AudioListener.pause		= false;
		Time.timeScale			= 1.0f;
		if (levelName != null && !levelName.Equals(string.Empty)) {
			Application.LoadLevel(levelName);
		} else {
			Debug.LogWarning("Level Scene not setup");
		}
	}
}
