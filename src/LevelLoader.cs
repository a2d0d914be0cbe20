using UnityEngine;

public class LevelLoader : MonoBehaviour {

	public string levelName;

	// Use this for initialization
	void Start () {
		// Loads the named scene on the first frame, straight away.
		Application.LoadLevel(levelName);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
