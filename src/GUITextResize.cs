using UnityEngine;

//attach this script to a gui text object to make it resize automatically
public class GUITextResize : MonoBehaviour {

	public int basicHeight = 480;  // basic resolution

	void Awake()
	{
		// Font size scales with screen height; size 20 at a basic height of 480 becomes 40 on a
		// 960 pixel tall screen.
		if (guiText) {
			//calculate the font size from the one set in the editor
			float height = (float)guiText.fontSize/basicHeight;
			//and apply it with regards to the current window's height
			int newFontSize = Mathf.RoundToInt ( Screen.height*height );
			guiText.fontSize = newFontSize;
		}
	}
}
